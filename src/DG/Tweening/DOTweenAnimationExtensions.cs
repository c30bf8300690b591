using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
#pragma warning disable 1591

namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions
    {
        /// <summary>
        /// Returns TRUE if the type of this object is the same type or one that inherits from the given one
        /// </summary>
        public static bool IsSameOrSubclassOf<T>(this Component t)
        {
            // Checks the runtime type, so a null component returns false.
            return t is T;
        }
    }
}
