// The scenes, built in code as Unity would load them, with the scripts' public fields wired as the
// inspector would (see shared/SCENES.md). Art is a blank placeholder: a texture or clip is a name.
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Each level function builds fresh objects every time EngineHost loads that level, and wires
	/// scripts to one another in the same way the scene files do.
	/// </summary>
	public static class Scenes
	{
		// Country index order, as Game.LoadGameSettings and CountryItem number them.
		public static readonly string[] Countries = { "India", "Pakistan", "Australia", "New Zealand", "South Africa", "England", "Sri Lanka", "West Indies", "Bangladesh" };
		/// <summary>
		/// Field names of AllBatsmanNameScript and AllBowlerNameScript, in the same order as
		/// Countries. GamePlay looks them up by reflection, so each spelling must match its field
		/// exactly, "banladesh" included.
		/// </summary>
		static readonly string[] NameLists = { "india", "pakistan", "australia", "newzealand", "southAfrica", "england", "srilanka", "westIndies", "banladesh" };
		/// <summary>
		/// Start may run more than once, and this flag keeps the levels from being registered
		/// twice.
		/// </summary>
		static bool registered;

		/// <summary>The levels in build order: 0 "Main Menu", 1 "Game Play", 2 "Store", 3 "Demo".</summary>
		public static void Register()
		{
			if (registered)
				return;
			registered = true;
			EngineHost.RegisterLevel("Main Menu", () => MainMenu(0));
			EngineHost.RegisterLevel("Game Play", GamePlay);
			// The Store level is the main-menu scene with the GUI camera starting at x 40, where
			// the Store Screen sits, so both levels share every object and script.
			EngineHost.RegisterLevel("Store", () => MainMenu(40));
			EngineHost.RegisterLevel("Demo", Demo);
		}

		/// <summary>
		/// The parent is set before localPosition, so x and y are relative to the parent; z is
		/// always 0.
		/// </summary>
		static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
		{
			GameObject go = new GameObject(name) { tag = tag };
			go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		static TextMesh Text(string name, GameObject parent)
		{
			return Obj(name, parent.transform).AddComponent<TextMesh>();
		}

		static Texture[] Textures(params string[] names)
		{
			// Each texture carries only a name, which is what Program's show command prints.
			return names.Select(n => new Texture2D { name = n }).ToArray();
		}

		static AudioSource Sound(string name, Transform parent = null)
		{
			AudioSource source = Obj(name, parent).AddComponent<AudioSource>();
			// The clip takes the object's name, so a sound can be identified by its clip name.
			source.clip = new AudioClip { name = name };
			return source;
		}

		static Camera GuiCamera(float x)
		{
			GameObject go = Obj("GUI Camera", null, x);
			// Obj leaves the camera at z 0; the position is then set again in world space with z
			// 10.
			go.transform.position = new Vector3(x, 0, 10);
			return go.AddComponent<Camera>();
		}

		static UIPanel Fader(Camera camera)
		{
			// A UIManager is created alongside every fader, so each level that calls Fader has
			// UIManager.instance set when UIManager wakes.
			Obj("UIManager").AddComponent<UIManager>();
			GameObject go = Obj("Fader");
			go.AddComponent<Renderer>();
			UIPanel panel = go.AddComponent<UIPanel>();
			// The fader script gets the GUI camera, and the UIPanel is returned so the caller can
			// wire it too.
			go.AddComponent<FaderScript>().cameras = new[] { camera };
			return panel;
		}

		static void Appprix()
		{
			// Called by both the main-menu scenes and Demo, so each of those levels holds its own
			// manager.
			AppprixManager appprix = Obj("AppprixManager").AddComponent<AppprixManager>();
			appprix.appKey = "YOUR_APPPRIX_APP_KEY";
			appprix.appSecretKey = "YOUR_APPPRIX_SECRET_KEY";
		}

		static void MainMenu(float cameraX)
		{
			// cameraX selects which screen is in view at start: 0 for the main screen, 40 for the
			// store.
			Camera camera = GuiCamera(cameraX);
			UIPanel fader = Fader(camera);
			camera.gameObject.AddComponent<MainMenuCameraMovement>().faderPanel = fader;

			GameObject main = Obj("Main Screen");
			UIController ui = main.AddComponent<UIController>();
			ui.ShinePfx = Obj("Shine", main.transform).AddComponent<PackedSprite>();
			ui.startPfx = Obj("Stars", main.transform).AddComponent<ParticleEmitter>();
			ui.resetContainer = Obj("Reset", main.transform).transform;
			ui.bestScoreText = Text("Best Score", main);
			MainMenuEffects effects = main.AddComponent<MainMenuEffects>();
			effects.playButton = Obj("Play Button", main.transform, 0, -2);
			effects.storeButton = Obj("Store Button", main.transform, 3, -2);
			effects.boy = Obj("Boy", main.transform, -3, -1);
			effects.bird = Obj("Bird", main.transform, 3, 2);
			effects.title = Obj("Title", main.transform, 0, 3);
			for (int i = 0; i < 7; i++)
			{
				// Seven letters sit under the title at local x -3 to 3 (i - 3), each with a
				// renderer for LetterScript to move.
				GameObject letter = Obj("Letter " + (i + 1), effects.title.transform, i - 3);
				letter.AddComponent<Renderer>();
				letter.AddComponent<LetterScript>().translate = true;
			}
			effects.whopSound = Sound("Whop Sound", main.transform);
			effects.birdRandomPosScript = effects.bird.AddComponent<SmoothRandomPosition>();
			// The bird's random drift starts disabled while the boy's runs from the first frame.
			effects.birdRandomPosScript.enabled = false;
			effects.boyRandomPosScript = effects.boy.AddComponent<SmoothRandomPosition>();

			GameObject countries = Obj("Country Selection Screen", null, 20);
			CountrySelectionScreen selection = countries.AddComponent<CountrySelectionScreen>();
			selection.scrollList = Obj("Country List", countries.transform).AddComponent<UIScrollList>();
			GameObject item = Obj("Country Item");
			CountryItem country = item.AddComponent<CountryItem>();
			country.image = Obj("Flag", item.transform).AddComponent<PackedSprite>();
			country.bestScore = Text("Best", item);
			country.fifty = Text("50s", item);
			country.hundred = Text("100s", item);
			// The built item is handed to EngineHost.Prefab, and what it returns is what the
			// country list is given as the item to copy.
			selection.carItemPrefab = EngineHost.Prefab(item);

			GameObject store = Obj("Store Screen", null, 40);
			StoreScreenScript shop = store.AddComponent<StoreScreenScript>();
			shop.itemScrollList = Obj("Item List", store.transform).AddComponent<UIScrollList>();
			shop.themeButton = Obj("Theme Button", store.transform, -1, 1.8f).transform;
			shop.stuntButton = Obj("Stunt Button", store.transform, 1, 2).transform;
			// Each store tab gets two items; StoreItem builds each one through the same prefab
			// path as the country item.
			shop.FSThemePrefabs = new[] { StoreItem("Theme Item 1"), StoreItem("Theme Item 2") };
			shop.FSOtherPrefabs = new[] { StoreItem("Stunt Item 1"), StoreItem("Stunt Item 2") };

			GameObject settings = Obj("Settings Screen", null, -20);
			settings.AddComponent<SettingScreenScript>();
			AudioSettings audio = settings.AddComponent<AudioSettings>();
			audio.soundButton = Obj("Sound Button", settings.transform).AddComponent<UIStateToggleBtn>();
			audio.musicButton = Obj("Music Button", settings.transform).AddComponent<UIStateToggleBtn>();
			audio.soundText = Text("Sound Text", settings);
			audio.musicText = Text("Music Text", settings);

			Sound("Button Tap Sound");
			AudioSource music = Sound("Music");
			// Only the music object is tagged "Music" and carries DoNotDistroy.
			music.gameObject.tag = "Music";
			music.gameObject.AddComponent<DoNotDistroy>();

			GameObject services = Obj("Services");
			services.AddComponent<InAppController>();
			services.AddComponent<InAppControllerAndroid>();
			services.AddComponent<NativeSocialScript>();
			services.AddComponent<GooglePlayScript>();
			services.AddComponent<NativeAlertManager>();
			services.AddComponent<AndroidEscapeButton>();
			Appprix();
			Obj("QuasaViaManager").AddComponent<QuasaVia.QuasaViaManager>();
		}

		static GameObject StoreItem(string name)
		{
			GameObject go = Obj(name);
			go.AddComponent<UIListItem>();
			go.AddComponent<UIListButton>();
			go.AddComponent<BoxCollider>();
			Obj("Buy", go.transform).AddComponent<PackedSprite>();
			Obj("StoreItemScript", go.transform).AddComponent<StoreItemScript>();
			return EngineHost.Prefab(go);
		}

		static void Clip(Animation animation, string name, float length, params object[] events)
		{
			AnimationClip clip = new AnimationClip { name = name, length = length };
			for (int i = 0; i < events.Length; i += 2)
				clip.AddEvent(new AnimationEvent { time = (float)events[i], functionName = (string)events[i + 1] });
			animation.AddClip(clip, name);
		}

		static GameObject Box(string name, string tag, float x, float y, Vector3 size)
		{
			GameObject go = Obj(name, null, x, y, tag);
			go.AddComponent<BoxCollider>().size = size;
			return go;
		}

		static void GamePlay()
		{
			// In this level the GUI camera starts at x 20, where the Game Play GUI is placed.
			Fader(GuiCamera(20));
			GameObject player = Obj("Player", null, 2, 0, "MyPlayer");
			// The scoring zones stack at x -5 without gaps: One covers y -3 to 1 (centre -1,
			// height 4), Two 1 to 2, Three 2 to 3, Four 3 to 4.5 and Six 4.5 to 10.
			GameObject[] zones = { Box("One", "One", -5, -1, new Vector3(1, 4, 1)), Box("Two", "Two", -5, 1.5f, new Vector3(1, 1, 1)), Box("Three", "Three", -5, 2.5f, new Vector3(1, 1, 1)),
				Box("Four", "Four", -5, 3.75f, new Vector3(1, 1.5f, 1)), Box("Six", "Six", -5, 7.25f, new Vector3(1, 5.5f, 1)) };

			GameObject popup = Obj("Game Over Popup");
			GameOverPopupScript summary = popup.AddComponent<GameOverPopupScript>();
			summary.currentScoretxt = Text("Current Score", popup);
			summary.bestScoretxt = Text("Best Score", popup);
			summary.runs = Text("Runs", popup);
			summary.fours = Text("4s", popup);
			summary.sixs = Text("6s", popup);
			summary.balls = Text("Balls", popup);
			summary.sr = Text("S/R", popup);
			GameObject pause = Obj("Pause Screen");
			PauseScreenScript pauseScript = pause.AddComponent<PauseScreenScript>();
			pauseScript.soundButton = Obj("Sound Button", pause.transform).AddComponent<UIStateToggleBtn>();
			pauseScript.musicButton = Obj("Music Button", pause.transform).AddComponent<UIStateToggleBtn>();
			GameObject highScore = Obj("High Score Effect");
			highScore.AddComponent<HighScoreEffect>().texBlinkig = Obj("New Best", highScore.transform);
			GameObject ball = Obj("Ball");
			ball.AddComponent<BallScript>().random = true;
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
			// The return value of Prefab is not kept here; the same objects are wired below as the
			// prefabs of the controller, GamePrefabs and GUI.
			foreach (GameObject prefab in new[] { popup, pause, highScore, ball })
				EngineHost.Prefab(prefab);

			GameObject manager = Obj("Game Manager");
			manager.AddComponent<GameManager>();
			GameUIController controller = manager.AddComponent<GameUIController>();
			controller.gameOverPopupPrefab = popup;
			controller.pauseScreenPopupPrefab = pause;
			GamePrefabs prefabs = manager.AddComponent<GamePrefabs>();
			prefabs.pauseScreen = pause;
			prefabs.gameOverPrefeb = popup;
			prefabs.highScorePfx = highScore;
			prefabs.ballPrefab = ball;
			manager.AddComponent<AudioSettings>();
			manager.AddComponent<NativeSocialScript>();
			manager.AddComponent<AndroidEscapeButton>();
			TimeManager time = manager.AddComponent<TimeManager>();
			time.slider = Obj("Time Slider", manager.transform).AddComponent<UISlider>();
			time.whiteImage = Obj("White Image", manager.transform);
			manager.AddComponent<Bowler>();

			GameObject hud = Obj("Game Play GUI", null, 20);
			GamePlayGUI gui = hud.AddComponent<GamePlayGUI>();
			gui.pauseButton = Obj("Pause Button", hud.transform);
			gui.gameOverPopupPrefab = popup;
			GameObject gameOverFader = Obj("Game Over Fader", hud.transform);
			gameOverFader.AddComponent<Renderer>().enabled = false;
			gui.gameOverFaderPanel = gameOverFader.AddComponent<UIPanel>();
			gui.playerImage = Obj("Player Image", hud.transform).AddComponent<PackedSprite>();
			gui.scoreText = Text("Score", hud);
			gui.bestScoretxt = Text("Best", hud);
			gui.noOfFourText = Text("4s", hud);
			// The 4s and 6s counters start inactive.
			gui.noOfFourText.gameObject.SetActive(false);
			gui.noOfSixText = Text("6s", hud);
			gui.noOfSixText.gameObject.SetActive(false);
			gui.playerStrikeRate = Text("Strike Rate", hud);
			gui.noOfOverPlayed = Text("Overs", hud);
			gui.playerName = Text("Player Name", hud);
			gui.PlayerFbx = player;
			gui.ScoreCollider = zones;
			gui.platButton = Obj("Play Button", hud.transform).AddComponent<UIButton>();
			gui.tapToPlayGo = Obj("Tap To Play", hud.transform);

			GameObject names = Obj("Player Names");
			MonoBehaviour[] lists = { names.AddComponent<AllBatsmanNameScript>(), names.AddComponent<AllBowlerNameScript>() };
			foreach (MonoBehaviour list in lists)
				for (int i = 0; i < NameLists.Length; i++)
					list.GetType().GetField(NameLists[i]).SetValue(list, new[] { 1, 2, 3 }.Select(n => Countries[i] + (list is AllBowlerNameScript ? " Bowler " : " Batsman ") + n).ToArray());

			GameObject effectsGo = Obj("Effects");
			GameEffect effects = effectsGo.AddComponent<GameEffect>();
			// Score graphics in order 1, 2, 3, 4, 6, so index 4 is the six.
			effects.scoreGfxs = new[] { "1", "2", "3", "4", "6" }.Select(n => Obj("Score Gfx " + n, effectsGo.transform)).ToArray();
			effects.scoreBoardtxt = Text("Score Board", effectsGo);
			effects.confettyPfx = Obj("Confetti", effectsGo.transform).AddComponent<ParticleEmitter>();

			GameObject sounds = Obj("Sounds");
			SoundFxManager soundFx = sounds.AddComponent<SoundFxManager>();
			// Every public AudioSource field of SoundFxManager gets its own source, named and
			// clipped after the field.
			foreach (var field in typeof(SoundFxManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
				field.SetValue(soundFx, Sound(field.Name, sounds.transform));

			Animation animation = player.AddComponent<Animation>();
			// Hit lasts 0.7 s: first hit texture at 0, hitting enabled from 0.2 to 0.6 s, second
			// texture at 0.3 s.
			Clip(animation, "Hit", 0.7f, 0f, "FirstHitexture", 0.2f, "EnableHiting", 0.3f, "SecHitexture", 0.6f, "DisableHiting");
			Clip(animation, "Idle", 1, 0f, "IdleAnimTexture");
			Clip(animation, "BatWave", 3.1f, 0f, "setBatWaveTexture", 2.5f, "StopConfettiEmision", 3f, "AfterBatWaveIdleAnim");
			PlayerAnimationEventScript textures = player.AddComponent<PlayerAnimationEventScript>();
			foreach (string country in System.Enum.GetNames(typeof(Game.SelectCountry)))
				typeof(PlayerAnimationEventScript).GetField(country + "PlayerTexture").SetValue(textures, Textures(country + " Idle", country + " Hit 1", country + " Hit 2"));
			// Bat-wave textures follow Countries order, one per country.
			textures.batWaveTexture = Textures(Countries.Select(c => c + " Bat Wave").ToArray());
			textures.playerRendere = Obj("Player Sprite", player.transform);
			textures.playerRendere.AddComponent<Renderer>();
			player.AddComponent<PlayerScript>();
			player.AddComponent<PlayerMovement>();

			// A tagged marker with no collider.
			Obj("Bat Point", null, 1.5f, -0.5f, "BatPoints");
			Box("Ball Miss", "BallMiss", 3.2f, -1, new Vector3(0.4f, 3, 1));
			// Ball Miss and Stumps are the same size, with the stumps 0.4 further along x.
			GameObject stumps = Box("Stumps", "Stump", 3.6f, -1, new Vector3(0.4f, 3, 1));
			effects.stumps = new[] { "Stump", "Stump Sec" }.Select(n => Obj(n, stumps.transform)).ToArray();
			// Each stump part gets one 1-second clip with no events.
			Clip(effects.stumps[0].AddComponent<Animation>(), "StumpsAnimation", 1);
			Clip(effects.stumps[1].AddComponent<Animation>(), "StumpsAnimationSec", 1);

			MoveFlagsOnGameStart flags = Obj("Flags").AddComponent<MoveFlagsOnGameStart>();
			// Flag textures follow Countries order, so a country index picks its flag.
			flags.countryFlags = Countries.Select(c => new Texture2D { name = c + " Flag" }).ToArray();
			flags.leftFlagCountry = Obj("Left Flag", flags.transform);
			flags.leftFlagCountry.AddComponent<Renderer>();
			flags.rightFlagCountry = Obj("Right Flag", flags.transform);
			flags.rightFlagCountry.AddComponent<Renderer>();
			GameObject background = Obj("Background");
			background.AddComponent<Renderer>();
			background.AddComponent<TextureChangerScript>().bgTexture = Textures("Background 1", "Background 2", "Background 3");
		}

		static void Demo()
		{
			Appprix();
			Obj("Demo Scene").AddComponent<DemoScene>();
		}
	}
}
