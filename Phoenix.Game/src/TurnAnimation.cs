/*
 * Switches this object's Animator on for any nonzero int and off for zero.
 */
using UnityEngine;

class TurnAnimation : MonoBehaviour {

	Animator m_animator;

	void Awake() {
		m_animator = GetComponent<Animator>();
	}

    public void Turn(int on) {
        if (m_animator != null)
            m_animator.enabled = on != 0;
    }
}
