using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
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
            return t is T;
        }
    }
}
