/*
 * Plays a one-shot UI animation, then reveals a close button and labels after configurable delays.
 * TriggerAnimation fades out the blackout unless told not to, activates this object and the chosen
 * child under m_animations, and fires the trigger on that child's Animator. Clicking the revealed
 * button calls BringBackDefaultParent, which hides the children and this object and fades the
 * blackout back in. Start disables the component when it has no Animator or no children, and hides
 * the button until it is revealed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UITriggerAnimationBehaviour : MonoBehaviour
{
	[SerializeField]	private Animator	m_animator = null;
	[SerializeField]	protected Button	m_button = null;
	[SerializeField]	private float		m_buttonAfterSeconds = 0;
	[SerializeField]	private bool		m_hideOnStart = false;

	[SerializeField]	private Transform	m_animations = null;
	[SerializeField]	private Transform	m_labels = null;
	[SerializeField]	private float       m_labelsAfterSeconds = 0;

	public Button Button
	{
		get { return m_button; }
	}

	private void Start()
	{
		if (m_animator == null)
		{
			m_animator = GetComponent<Animator>();
		}

		if (m_animator == null || transform.childCount < 1)
		{
			enabled = false;
			return;
		}

		if (m_hideOnStart && m_animations != null)
		{
			for (int i = 0; i < m_animations.childCount; i++)
			{
				m_animations.GetChild(i).gameObject.SetActive(false);
			}
		}

		if (m_button != null)
		{
			m_button.gameObject.SetActive(false);
		}
	}

	public virtual void TriggerAnimation(string triggerId = "Animation", int childObject = 0, bool turnOffOtherChildren = false, bool withoutBlackout = false)
	{
		if (!withoutBlackout) PrepareAnimation();

		gameObject.SetActive(true);

		// An out-of-range child index falls back to 0; for example, index 5 with three children
		// uses child 0.
		if (m_animations != null && childObject >= m_animations.childCount) childObject = 0;

		if (m_animations != null)
		{
			if (turnOffOtherChildren)
			{
				for (int i = 0; i < m_animations.childCount; i++)
				{
					m_animations.GetChild(i).gameObject.SetActive(i == childObject);
				}
			}
			else
			{
				m_animations.GetChild(childObject).gameObject.SetActive(true);
			}

			// The stored Animator is replaced by the selected child's Animator, so this trigger
			// and later parameter calls act on that child.
			m_animator = m_animations.GetChild(childObject).GetComponent<Animator>();
		}

		m_animator.SetTrigger(triggerId);

		// Stops the delayed reveals left over from an earlier trigger, so both timers start again
		// from this call.
		StopAllCoroutines();

		if (m_button != null)
		{
			m_button.gameObject.SetActive(false);

			StartCoroutine(ShowButton());
		}

		if (m_labels != null)
		{
			m_labels.gameObject.SetActive(false);

			StartCoroutine(ShowLabels());
		}
	}

	protected IEnumerator ShowButton()
	{
		yield return new WaitForSeconds(m_buttonAfterSeconds);

		m_button.gameObject.SetActive(true);
		// A new click listener is added each time the button is revealed.
		m_button.onClick.AddListener(() => BringBackDefaultParent());
	}

	protected IEnumerator ShowLabels()
	{
		yield return new WaitForSeconds(m_labelsAfterSeconds);

		m_labels.gameObject.SetActive(true);
	}

	public void PrepareAnimation()
	{
		UIBlackoutBehaviour.FadeOut();
	}

	public void BringBackDefaultParent()
	{
		for (int i = 0; i < m_animations.childCount; i++)
		{
			m_animations.GetChild(i).gameObject.SetActive(false);
		}

		gameObject.SetActive(false);

		UIBlackoutBehaviour.FadeIn();
	}

	private void SetAnimationParameter(string param, int value)
	{
		m_animator.SetInteger(param, value);
	}

	private void SetAnimationParameter(string param, bool value)
	{
		m_animator.SetBool(param, value);
	}

	private void SetAnimationParameter(string param, float value)
	{
		m_animator.SetFloat(param, value);
	}
}
