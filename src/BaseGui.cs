using UnityEngine;

// Base of the online scene's screens: the one made active draws its DoGUI; widgets are placed
// by WidgetConfig in fractions of the screen.
public class BaseGui : MonoBehaviour
{
	public class WidgetConfig
	{
		public enum WidgetAnchor { Center, Top, Bottom }

		public WidgetAnchor Anchor = WidgetAnchor.Center;
		public float CenterX, CenterY, Width, Height;
		public TextAnchor LabelAnchor = TextAnchor.MiddleCenter;
		public int FontSize;
		public string Text;

		public WidgetConfig(WidgetAnchor anchor, float centerX, float centerY, float width, float height, TextAnchor labelAnchor, int fontSize, string text)
			: this(centerX, centerY, width, height, fontSize, text)
		{
			Anchor = anchor;
			LabelAnchor = labelAnchor;
		}

		public WidgetConfig(float centerX, float centerY, float width, float height, int fontSize, string text)
		{
			CenterX = centerX;
			CenterY = centerY;
			Width = width;
			Height = height;
			FontSize = fontSize;
			Text = text;
		}

		// x from the middle of the screen, y downwards from the anchor's edge (or the middle)
		public Rect GetRect()
		{
			float anchorY = Anchor == WidgetAnchor.Top ? 0f : (Anchor == WidgetAnchor.Bottom ? 1f : 0.5f);
			float w = Width*Screen.width;
			float h = Height*Screen.height;
			return new Rect((0.5f + CenterX)*Screen.width - w/2, (anchorY + CenterY)*Screen.height - h/2, w, h);
		}
	}

	public GUISkin GuiSkin;

	protected WidgetConfig UpButtonCfg = new WidgetConfig(WidgetConfig.WidgetAnchor.Top, -0.38f, 0.08f, 0.2f, 0.1f, TextAnchor.MiddleCenter, 40, "<< Back");
	protected WidgetConfig CenterLabelCfg = new WidgetConfig(0f, -0.1f, 0.8f, 0.2f, 50, string.Empty);

	bool mActive = false;
	string mStandByMessage = null;

	// makes this screen the one that draws, and stops the others on this object
	public void MakeActive()
	{
		foreach (BaseGui gui in gameObject.GetComponentsInChildren<BaseGui>())
		{
			gui.mActive = false;
		}
		mActive = true;
	}

	protected virtual void DoGUI()
	{
	}

	void OnGUI()
	{
		if (!mActive)
		{
			return;
		}
		if (mStandByMessage != null)
		{
			GUI.skin = GuiSkin;
			GuiLabel(CenterLabelCfg, mStandByMessage);
			return;
		}
		DoGUI();
	}

	// shows only a message until EndStandBy
	protected void BeginStandBy(string message)
	{
		mStandByMessage = message;
	}

	public void EndStandBy()
	{
		mStandByMessage = null;
	}

	public bool GuiButton(WidgetConfig cfg)
	{
		return GuiButton(cfg, cfg.Text);
	}

	public bool GuiButton(WidgetConfig cfg, string label)
	{
		GUI.skin.button.fontSize = cfg.FontSize;
		return GUI.Button(cfg.GetRect(), label);
	}

	public void GuiLabel(WidgetConfig cfg, string label)
	{
		GUI.skin.label.fontSize = cfg.FontSize;
		GUI.skin.label.alignment = cfg.LabelAnchor;
		GUI.Label(cfg.GetRect(), label);
	}

	// progress from 0 to 100: the foreground covers that share of the background
	public void GuiProgressBar(WidgetConfig cfg, Texture fg, Texture bg, float progress)
	{
		Rect r = cfg.GetRect();
		GUI.Box(r, bg);
		GUI.Box(new Rect(r.x, r.y, r.width*progress/100f, r.height), fg);
	}
}
