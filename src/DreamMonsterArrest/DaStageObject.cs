/*
 * Base for stage objects. On Awake it caches the first Animator in its children for subclasses to
 * play. It holds a per-object Score, which the level adds on a successful judgement, and it
 * records when the user found it, hiding the object at that point.
 */
using System;
using UnityEngine;

namespace Zensator.DreamMonsterArrest
{
    public class DaStageObject : DaBaseObject
    {
        [Serializable]
        public class NSetting
        {
            public int Score = 10;
        }

        public NSetting Setting;

        protected Animator _animator;

        protected bool _userFound;

        public bool UserFound { get { return _userFound; } set { _userFound = value; } }
        
        public virtual void Awake ()
        {
            _animator = GetComponentInChildren<Animator>();
        }

        public virtual void OnEnable ()
        {
        }

        public virtual void OnUserFound()
        {
            Debug.Log("OnUserFound");

            _userFound = true;
            gameObject.SetActive(false);
        }
    }
}
