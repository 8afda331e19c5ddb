/*
 * UIButton is a Unity Button that can also play a scale tween when pressed. In Awake, when
 * enabledTween is set, it reuses or adds a TweenScale and hooks OnTweenEnd; a newly added one is
 * set to ease-in-out ping-pong with one spring. When enabledTween is clear, Awake destroys any
 * TweenScale already on the object. DoStateTransition runs the base transition first. The tween
 * then plays only if enabledTween is set, the built-in transition is None, and the state is
 * Pressed, using the start scale, end scale and duration from pressedTween. Once the tween
 * finishes, OnTweenEnd puts the local scale back to one.
 */
using System.Collections.Generic;using System;using System.IO;using UnityEngine;using UnityEngine.UI;using UnityEngine.Serialization;public class UIButton : Button{
    #region Fields 

    [FormerlySerializedAs ("enabledTween"), SerializeField]    private bool m_EnabledTween;    [FormerlySerializedAs ("pressedTween"), SerializeField]    private BtnScaleTween m_PressedTween = new BtnScaleTween();
   #endregion
    #region Properties
    public bool enabledTween
    {
        get { return m_EnabledTween; }
        set { m_EnabledTween = value; }
    }

    public BtnScaleTween pressedTween
    {
        get { return m_PressedTween; }
        set { m_PressedTween = value; }
    }
   #endregion
    #region Methods 

    void Awake()
    {
        if (m_EnabledTween)
        {
            ts = GetComponent<TweenScale>();
            if (ts == null)
            {
                ts = gameObject.AddComponent<TweenScale>();
                ts.method = Tweener.Method.EaseInOut;
                ts.style = Tweener.Style.PingPong;
                ts.SpringCount = 1;
            }
            // The finish handler is registered for a found component as well as an added one, so
            // every finished play ends in OnTweenEnd.
            ts.SetOnFinished(OnTweenEnd);
        }
        else
        {
            ts = GetComponent<TweenScale>();
            if (ts != null) Destroy(ts);
        }
    }    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        base.DoStateTransition(state, instant);
        if (!m_EnabledTween)
            return;
        // The scale effect is limited to buttons whose built-in transition is None, so it never
        // runs alongside a color, sprite or animation transition.
        if (transition != Transition.None)
            return;
        var curState = currentSelectionState;
        switch (curState)
        {
            case SelectionState.Pressed:
                ts.SetTweenScale(pressedTween.startScale, pressedTween.endScale, pressedTween.duration);
                ts.PlayForward();
                break;
        }
    }

    void OnTweenEnd()
    {
        // Resets to (1,1,1), not to pressedTween.startScale, so a button whose rest scale is not
        // one snaps to one after each press.
        transform.localScale = Vector3.one;
    }

    #endregion
    [Serializable]
    public class BtnScaleTween
    {
        #region Properties
        public Vector3 startScale
        {
            get { return m_StartScale; }
            set { m_StartScale = value; }
        }

        public Vector3 endScale
        {
            get { return m_EndScale; }
            set { m_EndScale = value; }
        }

        public float duration
        {
            get { return m_Duration; }
            set { m_Duration = value; }
        }
        #endregion

        #region Fields

        /// <summary>
        /// The defaults are duration 0 with both scales at one, so an unedited BtnScaleTween plays
        /// without any visible size change; FormerlySerializedAs keeps values saved under the older
        /// field names.
        /// </summary>
        [FormerlySerializedAs ("duration"), SerializeField]
        private float m_Duration = 0f;

        [FormerlySerializedAs ("startScale"), SerializeField]
        private Vector3 m_StartScale = Vector3.one;

        [FormerlySerializedAs ("endScale"), SerializeField]
        private Vector3 m_EndScale = Vector3.one;
 #endregion
    }    private TweenScale ts;
}
