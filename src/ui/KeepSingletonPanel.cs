/*
 * Singleton panel that overrides DestroyPanel with an empty body and never calls the base, so
 * destroy requests do nothing.
 */
using UnityEngine;

namespace ui
{
    public class KeepSingletonPanel<T> : SingletonPanel<T> where T :SingletonPanel<T>
    {
        protected KeepSingletonPanel(Transform trans) : base(trans)
        {
            
        }

        public override void DestroyPanel()
        {
        }
    }
}
