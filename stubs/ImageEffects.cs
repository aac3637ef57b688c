// stands in for Unity's Standard Assets image effects, not Unity: fields only.
namespace UnityStandardAssets.ImageEffects {
	public class SunShafts : UnityEngine.Behaviour {
		public float sunShaftBlurRadius;
	}

	public class DepthOfField : UnityEngine.Behaviour {
		public float aperture;
	}

	public class Fisheye : UnityEngine.Behaviour {
		public float strengthX, strengthY;
	}
}
