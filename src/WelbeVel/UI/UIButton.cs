/*
 * A button that passes each pointer event to the ButtonBehaviour components in its list, then
 * raises its own UnityEvent for that event if the button is interactable. Each behaviour opts into
 * pointer events and interactable changes through flags in advancedSettings, while selection
 * changes reach every behaviour. The Graphic, Target and Text setters push new references to the
 * behaviours. Awake fills in missing references, binds the behaviours, calls their Ini and applies
 * the starting interactable state. Listed behaviours are destroyed with the button, and Reset
 * destroys them in the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Collections.Generic;


namespace WelbeVel.UI
{
    [AddComponentMenu("WelbeVel/UI/Button", 30)]
    [DisallowMultipleComponent]
    public class UIButton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// This only gates the button's own UnityEvents; behaviours still get pointer events while
        /// it is false and learn the state through OnInteractable.
        /// </summary>
        [SerializeField]
        protected bool interactable = true;

        [SerializeField]
        protected bool selected;

        /// <summary>
        /// Every loop over this list skips null entries.
        /// </summary>
        public List<ButtonBehaviour> buttonBehaviours = new List<ButtonBehaviour>();

        [SerializeField]
        protected Graphic graphic;

        [SerializeField]
        protected Transform target;
        
        public UnityEvent onClick;
        public UnityEvent onDown;
        public UnityEvent onUp;
        public UnityEvent onEnter;
        public UnityEvent onExit;
        [SerializeField]
        protected Text text;

        public bool Interactable
        {
            get
            {
                return interactable;
            }

            set
            {
                // Setting the same value does nothing, so behaviours only hear about real changes.
                if (interactable != value)
                {
                    interactable = value;
                    OnInteractable(value);
                }
            }
        }

        public Graphic Graphic
        {
            get
            {
                return graphic;
            }

            set
            {
                // Behaviours are updated only when the reference changes, but the field is
                // assigned either way. Target and Text follow the same rule.
                if (graphic != value)
                {
                    foreach (var behaviour in buttonBehaviours)
                    {
                        if (behaviour == null)
                        {
                            continue;
                        }

                        behaviour.Graphic = value;
                    }
                }

                graphic = value;
            }
        }

        public Transform Target
        {
            get
            {
                return target;
            }

            set
            {
                if (target != value)
                {
                    foreach (var behaviour in buttonBehaviours)
                    {
                        if (behaviour == null)
                        {
                            continue;
                        }

                        behaviour.Target = value;
                    }
                }

                target = value;
            }
        }

        public Text Text
        {
            get
            {
                return text;
            }
            set
            {
                if (text != value)
                {
                    foreach (var behaviour in buttonBehaviours)
                    {
                        if (behaviour == null)
                        {
                            continue;
                        }
                        behaviour.Text = value;
                    }
                }
                text = value;
            }
        }

        public bool Selected
        {
            get
            {
                return selected;
            }

            set
            {
                // Behaviours get OnSelected whatever their advancedSettings flags are.
                if (selected != value)
                {
                    selected = value;
                    OnSelected();
                }
            }
        }

        protected virtual void Awake()
        {
            // Target is filled first so the Graphic lookup has somewhere to search. Graphic then
            // comes from Target, or from this object if Target has none. Both go through the
            // setters and are pushed to the behaviours again in the loop below.
            if (Target == null)
            {
                Target = transform;
            }

            if (Graphic == null)
            {
                Graphic = Target.GetComponent<Graphic>();
            }

            if (Graphic == null)
            {
                Graphic = GetComponent<Graphic>();
            }

            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour == null)
                {
                    continue;
                }
                // A behaviour already bound to a button keeps that owner; only unbound behaviours
                // are given this one.
                if (behaviour.UIButton == null)
                {
                    behaviour.UIButton = this;
                }
                behaviour.Graphic = graphic;
                behaviour.Target = target;
                behaviour.Text = text;
                // Ini runs after the references are set because behaviours such as YoyoScale read
                // Target in it.
                behaviour.Ini();
            }

            // The serialized starting value is pushed here directly, because the Interactable
            // setter would skip a value that has not changed.
            OnInteractable(interactable);
        }

        protected virtual void OnDestroy()
        {
            if(buttonBehaviours == null)
            {
                return;
            }
            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour != null)
                {
                    // Listed behaviours are destroyed even if they sit on other GameObjects.
                    Destroy(behaviour);
                }
            }
        }

        protected virtual void OnSelected()
        {
            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour == null)
                {
                    continue;
                }

                behaviour.OnSelected();
            }
        }

        protected virtual void OnInteractable(bool value)
        {
            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour == null)
                {
                    continue;
                }

                if (behaviour.advancedSettings.UseInteractable)
                {
                    behaviour.OnInteractable(value);
                }
            }
        }

        #region IPointerClickHandler implementation

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour == null)
                {
                    continue;
                }

                // Behaviours run before onClick. A non-interactable button still animates its
                // behaviours but does not raise onClick. The down, enter, exit and up handlers
                // below follow the same order, each with its own flag.
                if (behaviour.advancedSettings.UsePointerClick)
                {
                    behaviour.OnPointerClick(eventData);
                }
            }

            if (onClick != null && interactable)
            {
                onClick.Invoke();
            }
        }

        #endregion

        #region IPointerDownHandler implementation

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour == null)
                {
                    continue;
                }

                if (behaviour.advancedSettings.UsePointerDown)
                {
                    behaviour.OnPointerDown(eventData);
                }
            }

            if (onDown != null && interactable)
            {
                onDown.Invoke();
            }
        }

        #endregion

        #region IPointerEnterHandler implementation

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour == null)
                {
                    continue;
                }

                if (behaviour.advancedSettings.UsePointerEnter)
                {
                    behaviour.OnPointerEnter(eventData);
                }
            }

            if (onEnter != null && interactable)
            {
                onEnter.Invoke();
            }
        }

        #endregion

        #region IPointerExitHandler implementation

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour == null)
                {
                    continue;
                }

                if (behaviour.advancedSettings.UsePointerExit)
                {
                    behaviour.OnPointerExit(eventData);
                }
            }

            if (onExit != null && interactable)
            {
                onExit.Invoke();
            }
        }

        #endregion

        #region IPointerUpHandler implementation

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            foreach (var behaviour in buttonBehaviours)
            {
                if (behaviour == null)
                {
                    continue;
                }

                if (behaviour.advancedSettings.UsePointerUp)
                {
                    behaviour.OnPointerUp(eventData);
                }
            }

            if (onUp != null && interactable)
            {
                onUp.Invoke();
            }
        }

        /// <summary>
        /// Unity calls Reset when the component is added or reset in the editor. DestroyImmediate
        /// is used because Destroy cannot run in edit mode.
        /// </summary>
        public virtual void Reset()
        {
            if (buttonBehaviours == null)
            {
                return;
            }
            foreach (ButtonBehaviour buttonBehavior in buttonBehaviours)
            {
                if (buttonBehavior != null)
                {
                    DestroyImmediate(buttonBehavior);
                }
            }
        }

        #endregion
    }
}
