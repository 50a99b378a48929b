// Stands in for NGUI, the engine's UI plugin: its widgets (UILabel, UISprite, UISlider, UILocalize) as
// components that hold the values the scripts set, and Localization, which selects the current language.
using UnityEngine;

/// <summary>A text label.</summary>
public class UILabel : MonoBehaviour
{
	public string text = "";
}

/// <summary>A sprite from the UI atlas, by name, tinted by color.</summary>
public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
}

/// <summary>A slider or progress bar, value from 0 to 1.</summary>
public class UISlider : MonoBehaviour
{
	public float value;
}

/// <summary>The key under which a label's text is localized.</summary>
public class UILocalize : MonoBehaviour
{
	public string key;
}

/// <summary>The current language of the UI.</summary>
public static class Localization
{
	public static string language = "ENGLISH";

	public static void LoadAndSelect(string value)
	{
		language = value;
	}
}
