// Stand-in for the EZ GUI plugin: UIManager, UIPanel, UIButton, PackedSprite, UIStateToggleBtn,
// UIScrollList, UIListItem, UIListButton and UISlider. They keep the state they are given;
// nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public static UIManager instance;
	public bool blockInput;

	void Awake()
	{
		instance = this;
	}
}

public class UIPanelManager
{
	public enum SHOW_MODE { BringInForward, BringInBack, DismissForward, DismissBack }
}

public class AnimParams
{
	public float duration;
}

public class EZTransition
{
	public AnimParams[] animParams = { new AnimParams() };
}

public class EZTransitionList
{
	public EZTransition[] list = { new EZTransition(), new EZTransition(), new EZTransition(), new EZTransition() };
}

public class UIPanel : MonoBehaviour
{
	public EZTransitionList transitions = new EZTransitionList();
	public UIPanelManager.SHOW_MODE shownMode;

	/// <summary>
	/// Only records the mode; EZ GUI would animate the panel in or out.
	/// </summary>
	public void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		shownMode = mode;
	}
}

public class UIButton : MonoBehaviour
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }
	public CONTROL_STATE controlState;

	public void SetControlState(CONTROL_STATE state)
	{
		controlState = state;
	}
}

public class PackedSprite : MonoBehaviour
{
	public int currentAnim;

	public void PlayAnim(int index)
	{
		currentAnim = index;
	}
}

public class UIStateToggleBtn : MonoBehaviour
{
	public int StateNum;
	public AudioSource soundToPlay;

	public void SetState(int state)
	{
		StateNum = state;
	}

	public void PlayAnim(int state)
	{
		StateNum = state;
	}
}

public class UIListItem : MonoBehaviour
{
	public AudioSource soundOnClick;
}

public class UIListButton : MonoBehaviour
{
}

public class UIScrollList : MonoBehaviour
{
	List<GameObject> items = new List<GameObject>();

	public void AddItem(GameObject item)
	{
		items.Add(item);
	}

	/// <summary>
	/// The text argument is ignored here, whereas EZ GUI sets it as the new item's label.
	/// </summary>
	public UIListItem CreateItem(GameObject prefab, string text)
	{
		GameObject item = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);
		items.Add(item);
		return item.GetComponent<UIListItem>();
	}

	/// <summary>An index outside the list is passed over.</summary>
	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= items.Count)
			return;
		if (destroy)
			Destroy(items[index]);
		items.RemoveAt(index);
	}
}

public class UISlider : MonoBehaviour
{
	public float Value;
}
