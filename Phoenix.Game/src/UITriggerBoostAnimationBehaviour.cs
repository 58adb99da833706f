/*
 * Extends the trigger animation with an experience bar that always uses the blackout fade.
 * SetupAnimation restarts the delayed close button and runs AnimateSlider. AnimateSlider fills the
 * slider from empty to full once for each level gained, raising the level label after each fill,
 * and then moves it from fromFactor to toFactor.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class UITriggerBoostAnimationBehaviour : UITriggerAnimationBehaviour
{
	[SerializeField] private Slider m_expSlider = null;
	[SerializeField] private Text m_level = null;

	private int m_levelVal;

	public override void TriggerAnimation(string triggerId = "Animation", int childObject = 0, bool turnOffOtherChildren = false, bool withoutBlackout = false)
	{
		// The blackout flag is always passed as false, so the fade-out runs even when the caller
		// asks to skip it.
		base.TriggerAnimation(triggerId, childObject, turnOffOtherChildren, false);
	}

	void OnEnable ()
	{
	}

	public void SetupAnimation(float fromFactor, float toFactor, int fromXp, int toXp)
	{
		m_expSlider.maxValue = 1f;
		m_expSlider.minValue = 0f;

		StopAllCoroutines();
		if (m_button != null)
		{
			m_button.gameObject.SetActive(false);

			StartCoroutine(ShowButton());
		}
		StartCoroutine(AnimateSlider(fromFactor, toFactor, fromXp, toXp));
	}

    void OnSliderFilled()
    {
        m_levelVal++;
        // The level is stored from zero and shown from one.
        m_level.text = (m_levelVal + 1).ToString();

        Animator trimLevelAnimator = m_level.GetComponent<Animator>();
        if (trimLevelAnimator == null)
        {
            return;
        }
        trimLevelAnimator.SetTrigger("Pop");
    }

	/// <summary>
	/// SetupAnimation passes its fromXp argument as the starting level and its toXp argument as the
	/// number of full fills.
	/// </summary>
	IEnumerator AnimateSlider(float fromFactor, float toFactor, int fromlevel, int fullLevels)
	{
		m_levelVal = fromlevel;
		m_level.text = (m_levelVal + 1).ToString();

		float t = 0;

		// Each pass lasts about one second of frame time; with two levels gained, the bar fills
		// twice and the label rises by two before the final move.
		for (int i = 0; i < fullLevels; i++)
		{
			t = 0;
			float value;
			while (t < 1f)
			{
				value = Mathf.Lerp(0, 1f, t);
				m_expSlider.value = value;
				t += Time.deltaTime;
				yield return new WaitForEndOfFrame();
			}
			OnSliderFilled();
		}		

		t = 0;
		float val;
		while (t < 1f)
		{
			val = Mathf.Lerp(fromFactor, toFactor, t);
			m_expSlider.value = val;
			t += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
	}		
}
