/*
 * Plays a named Animator state on this stage actor.
 */
using UnityEngine;

namespace Zensator.DreamMonsterArrest
{
    public class DaStageActor : DaStageObject
    {
        public void PlayMotion (string motionName)
        {
            _animator.Play(motionName);
        }

    }
}
