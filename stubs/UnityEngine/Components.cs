// Stand-in for the engine's built-in components; nothing is drawn, a material only keeps its colours.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material {
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Material source) { colors = new Dictionary<string, Color>(source.colors); }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) {
			Color c;
			colors.TryGetValue(propertyName, out c);
			return c;
		}
	}
	public class Renderer : Component {
		public Material material = new Material();
	}
	public class Camera : Component {
		public float fieldOfView = 60;
		/// <summary>
		/// Ignores the position and returns an empty Ray, unlike Unity, which casts a ray from the
		/// camera through that screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}
	public class Collider : Component { }
	public class TextMesh : Component {
		public string text;
	}
	public class GUIText : Component {
		public string text;
	}

	public enum TextureFormat { RGB24 }
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}
	public class Texture2D {
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		// No renderer here, so there are no pixels to read.
		public void ReadPixels(Rect source, int destX, int destY) { }
	}
}
