// Stand-in for 2D Toolkit (tk2d): sprites, sliced and clipped sprites, sprite collections made from a
// texture, animators, text meshes, UI items (a click sends SendMessageOnClickMethodName to
// sendMessageTarget and raises OnClick), toggle buttons and groups, layouts, scrollable areas and text
// input, with only the members the game's scripts call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
    public Rect region;
}

public class tk2dSpriteCollectionSize
{
    public float pixelsPerMeter = 1f;
    public static tk2dSpriteCollectionSize ForTk2dCamera() { return new tk2dSpriteCollectionSize(); }
}

namespace tk2dRuntime
{
    public static class SpriteCollectionGenerator
    {
        /// <summary>A collection of one sprite: the region of the texture, anchored at the given point.</summary>
        public static tk2dSpriteCollectionData CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
        {
            tk2dSpriteCollectionData data = new GameObject(texture?.name ?? "SpriteCollection").AddComponent<tk2dSpriteCollectionData>();
            data.region = region;
            return data;
        }
    }
}

public class tk2dBaseSprite : MonoBehaviour
{
    public string spriteName = string.Empty;
    public tk2dSpriteCollectionData Collection;
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;

    /// <summary>Shows the sprite of that name (the collections' names are not known here, so any name is taken).</summary>
    public bool SetSprite(string name) { spriteName = name; return true; }
    public void SetSprite(tk2dSpriteCollectionData collection, int id)
    {
        Collection = collection;
        spriteName = collection?.name ?? string.Empty;
    }
}

public class tk2dSprite : tk2dBaseSprite { }
public class tk2dSlicedSprite : tk2dBaseSprite { public Vector2 dimensions; }
public class tk2dClippedSprite : tk2dBaseSprite { public Rect ClipRect = new Rect(0, 0, 1, 1); }

public class tk2dSpriteAnimator : MonoBehaviour
{
    public void Play(string clip) { }
    public void PlayFromFrame(int f) { }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public TextAnchor anchor = TextAnchor.MiddleCenter;
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = string.Empty;
    public event Action OnClick;

    /// <summary>A click: raises OnClick and sends the method name to the target.</summary>
    public void SimulateClick()
    {
        OnClick?.Invoke();
        if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnClickMethodName))
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this, SendMessageOptions.RequireReceiver);
    }
}

public class tk2dUIToggleButton : MonoBehaviour
{
    public GameObject onStateGO, offStateGO;
    public GameObject SendMessageTarget;
    public string SendMessageOnToggleMethodName = string.Empty;
    public bool isInToggleGroup;
    public tk2dUIItem uiItem;
    public event Action<tk2dUIToggleButton> OnToggle;
    [SerializeField] bool isOn;

    public bool IsOn
    {
        get { return isOn; }
        set
        {
            if (isOn == value) return;
            isOn = value;
            if (onStateGO != null) onStateGO.SetActive(isOn);
            if (offStateGO != null) offStateGO.SetActive(!isOn);
            OnToggle?.Invoke(this);
            if (SendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnToggleMethodName))
                SendMessageTarget.SendMessage(SendMessageOnToggleMethodName, this, SendMessageOptions.RequireReceiver);
        }
    }

    void Awake() { if (uiItem == null) uiItem = GetComponent<tk2dUIItem>() ?? gameObject.AddComponent<tk2dUIItem>(); }
    void OnEnable() { uiItem.OnClick += Clicked; }
    void OnDisable() { uiItem.OnClick -= Clicked; }
    /// <summary>A click flips it; in a group a click only turns it on.</summary>
    void Clicked() { IsOn = isInToggleGroup || !IsOn; }
}

public class tk2dUIToggleButtonGroup : MonoBehaviour
{
    [SerializeField] tk2dUIToggleButton[] toggleBtns = new tk2dUIToggleButton[0];
    [SerializeField] int selectedIndex;
    public GameObject sendMessageTarget;
    public string SendMessageOnChangeMethodName = string.Empty;

    public tk2dUIToggleButton[] ToggleBtns { get { return toggleBtns; } }

    public void AddNewToggleButtons(tk2dUIToggleButton[] buttons)
    {
        foreach (tk2dUIToggleButton b in toggleBtns) b.OnToggle -= Toggled;
        toggleBtns = buttons;
        foreach (tk2dUIToggleButton b in toggleBtns) { b.isInToggleGroup = true; b.OnToggle += Toggled; }
        Show();
    }

    public int SelectedIndex
    {
        get { return selectedIndex; }
        set
        {
            if (selectedIndex == value) return;
            selectedIndex = value;
            Show();
            if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnChangeMethodName))
                sendMessageTarget.SendMessage(SendMessageOnChangeMethodName, this, SendMessageOptions.RequireReceiver);
        }
    }

    /// <summary>A group built as a scene holds it, holding no toggles, holds placeholder toggles as its children, named after it, each with its on and off state objects. Which method a change sends is the scene's, left unset.</summary>
    void Awake()
    {
        if (toggleBtns.Length == 0 && gameObject.scene)
            toggleBtns = Enumerable.Range(0, EngineLoop.ArrayPlaceholders).Select(i => Toggle(Child(name + i))).ToArray();
        AddNewToggleButtons(toggleBtns);
    }

    static tk2dUIToggleButton Toggle(GameObject go)
    {
        tk2dUIToggleButton b = go.AddComponent<tk2dUIToggleButton>();
        (b.onStateGO, b.offStateGO) = (b.Child("on"), b.Child("off"));
        b.onStateGO.SetActive(false);
        return b;
    }

    void Show()
    {
        for (int i = 0; i < toggleBtns.Length; i++)
            if (toggleBtns[i] != null) toggleBtns[i].IsOn = i == selectedIndex;
    }

    void Toggled(tk2dUIToggleButton b)
    {
        if (b.IsOn) SelectedIndex = Array.IndexOf(toggleBtns, b);
        else if (Array.IndexOf(toggleBtns, b) == selectedIndex) b.IsOn = true;
    }
}

public class tk2dUITextInput : MonoBehaviour
{
    public string text = string.Empty;
    public string Text { get { return text; } set { text = value ?? string.Empty; } }
}

public class tk2dUILayoutItem
{
    public static tk2dUILayoutItem FixedSizeLayoutItem() { return new tk2dUILayoutItem(); }
}

public class tk2dUILayout : MonoBehaviour { }

public class tk2dUILayoutContainer : tk2dUILayout
{
    public List<tk2dUILayoutItem> layoutItems = new List<tk2dUILayoutItem>();
    public int ItemCount { get { return layoutItems.Count; } }

    /// <summary>Puts the layout in this container at the index.</summary>
    public void AddLayoutAtIndex(tk2dUILayout layout, tk2dUILayoutItem item, int index)
    {
        layoutItems.Insert(index, item);
        layout.transform.parent = transform;
    }
}

public class tk2dUILayoutContainerSizer : tk2dUILayoutContainer { public float spacing; }

public class tk2dUIScrollableArea : MonoBehaviour
{
    public GameObject contentContainer;
    public tk2dUILayoutContainer ContentLayoutContainer;
    public bool allowSwipeScrolling = true;
    public float ContentLength;
    [SerializeField] float value;
    public float Value { get { return value; } set { this.value = Mathf.Clamp01(value); } }

    void Awake()
    {
        if (contentContainer == null)
        {
            contentContainer = new GameObject("Content");
            contentContainer.transform.parent = transform;
        }
        if (ContentLayoutContainer == null)
            ContentLayoutContainer = contentContainer.GetComponent<tk2dUILayoutContainer>() ?? contentContainer.AddComponent<tk2dUILayoutContainerSizer>();
    }

    /// <summary>The items in the content, one length unit each.</summary>
    public float MeasureContentLength() { return contentContainer.transform.childCount; }
}
