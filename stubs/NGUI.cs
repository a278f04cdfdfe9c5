// Stand-in for the NGUI interface kit: widgets are scripts on objects that hold what the game sets; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UIAtlas : MonoBehaviour {
	public class Sprite {
		public string name;
		public Rect outer;
	}

	public List<Sprite> spriteList = new List<Sprite>();

	public Sprite GetSprite (string name) {
		return spriteList.Find(s => s.name == name);
	}
}
