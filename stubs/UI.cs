// Stand-in for the engine's UI components: the values they hold, nothing drawn.
using System;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	/// <summary>The value is held within minValue..maxValue.</summary>
	public class Slider : Behaviour {
		float held;
		public float minValue;
		public float maxValue = 1f;

		public float value {
			get { return held; }
			set { held = Math.Clamp(value, minValue, maxValue); }
		}
	}
}
