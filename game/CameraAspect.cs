/*
 * Letterboxes or pillarboxes the camera once at startup so its viewport keeps a 640x960 portrait
 * shape, with the unused band split evenly on both sides.
 */
using UnityEngine;

public class CameraAspect : MonoBehaviour {
		private const float width = 640.0f;
		private const float height = 960.0f;

		void Awake() {
			Camera cam = gameObject.GetComponent<Camera>();
			
			float targetAspect = height / width;
			float windowAspect = (float)Screen.height / (float)Screen.width;
			// Example: a 1080x1920 screen gives 1.78 against the target 1.5, so the else branch
			// keeps full width with a height of about 0.84, centred at about 0.08.
			if (targetAspect > windowAspect)
			{
				float ratio = windowAspect / targetAspect;
				cam.rect = new Rect((1.0f - ratio) * 0.5f, 0.0f, ratio, 1.0f);
			}
			else
			{
				float ratio = targetAspect / windowAspect;
				cam.rect = new Rect(0.0f, (1.0f - ratio) * 0.5f, 1.0f, ratio);
			}
		}

		void Start() {
		}

		void Update() {
		}
}
