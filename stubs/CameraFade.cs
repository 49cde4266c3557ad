// Stand-in for the outside camera-fade component that WarningScript and MenuScript call, written
// from those callers: it moves the screen's overlay colour to the target colour over the given
// seconds.
using UnityEngine;

public class CameraFade : MonoBehaviour {
	public Color m_DeltaColor;
	public Color m_CurrentScreenOverlayColor;
	private Color m_TargetScreenOverlayColor;
	private float m_FadeSecondsLeft;

	public void SetScreenOverlayColor(Color color) {
		m_CurrentScreenOverlayColor = color;
		m_TargetScreenOverlayColor = color;
		m_FadeSecondsLeft = 0;
	}

	public void StartFade(Color target, float seconds) {
		m_TargetScreenOverlayColor = target;
		m_FadeSecondsLeft = seconds;
		m_DeltaColor = (target - m_CurrentScreenOverlayColor) * (1.0f / seconds);
	}

	void Update () {
		if (m_FadeSecondsLeft <= Time.deltaTime) {
			m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
			m_FadeSecondsLeft = 0;
		}
		else {
			m_CurrentScreenOverlayColor = m_CurrentScreenOverlayColor + m_DeltaColor * Time.deltaTime;
			m_FadeSecondsLeft -= Time.deltaTime;
		}
	}
}
