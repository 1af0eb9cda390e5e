// Stand-in for the Google Play Games plugin: PlayGamesPlatform (the social platform, on the client
// that PlayGamesClientFactory picks), IPlayGamesClient, DummyClient (the
// editor's, never signed in) and AndroidClient (a plain sign-in stand-in that signs in, keeps the
// best score per leaderboard and prints the board).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		readonly IPlayGamesClient client = PlayGamesClientFactory.GetPlatformPlayGamesClient();

		public static PlayGamesPlatform Instance
		{
			get { return instance ?? (instance = new PlayGamesPlatform()); }
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			client.Authenticate(callback, false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			client.SubmitScore(board, score, callback);
		}

		public void ShowLeaderboardUI(string lbId)
		{
			client.ShowLeaderboardUI(lbId);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback, bool silent);
		void SubmitScore(string lbId, long score, Action<bool> callback);
		void ShowLeaderboardUI(string lbId);
	}

	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback, bool silent)
		{
			callback(false);
		}

		public void SubmitScore(string lbId, long score, Action<bool> callback)
		{
			callback(false);
		}

		public void ShowLeaderboardUI(string lbId)
		{
			Debug.Log("[Play Games] not signed in");
		}
	}
}

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		bool signedIn;
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		/// <summary>
		/// Always signs in and ignores silent; the real client signs in through Google Play
		/// services and can fail.
		/// </summary>
		public void Authenticate(Action<bool> callback, bool silent)
		{
			signedIn = true;
			callback(true);
		}

		public void SubmitScore(string lbId, long score, Action<bool> callback)
		{
			if (signedIn && (!best.ContainsKey(lbId) || best[lbId] < score))
				best[lbId] = score;
			callback(signedIn);
		}

		/// <summary>
		/// Logs the kept best score instead of opening Google's leaderboard screen.
		/// </summary>
		public void ShowLeaderboardUI(string lbId)
		{
			if (!signedIn)
				Debug.Log("[Play Games] not signed in");
			else
				Debug.Log("[Play Games] leaderboard " + lbId + ": player " + (best.ContainsKey(lbId) ? best[lbId].ToString() : "no score"));
		}
	}
}
