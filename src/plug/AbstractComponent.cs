/*
 * Serves as the base for plug-in components bound to an ASGo: the constructor stores the owner and
 * registers itself with it, and Name, position, transform and gameObject all read through that
 * owner. The empty virtual hooks let subclasses react to pooling, detail display, removal, game
 * end and status changes. OnAbnormalChange is the public entry point and forwards to the
 * overridable AbnormalChange.
 */
using other;
using UnityEngine;

namespace plug
{
    public abstract class AbstractComponent : DisposableClass
    {
        public ASGo go { get; }
        public string Name => go.name;

        public Vector3 position => transform.position;
        public Transform transform => go.transform;

        public GameObject gameObject => go.gameObject;
        protected AbstractComponent(ASGo go)
        {
            this.go = go;
            // This runs inside the base constructor, so a derived constructor's own assignments
            // have not happened yet when AddComponent is called.
            go.AddComponent(this);
        }

        public virtual void OnDestroy()
        {
        }

        protected virtual void GameComplete(ui.SettlementType type)
        {
        }
        public virtual void OnPopGo()
        {
        }

        public virtual void OnPushGo()
        {
        }

        public virtual void ShowDetail()
        {
        }
        public virtual void HideDetail()
        {
        }

        public virtual void RemoveComponent()
        {
        }

        public void OnAbnormalChange(StatusContainer statusContainer)
        {
            AbnormalChange(statusContainer);
        }
        protected virtual void AbnormalChange(StatusContainer statusContainer)
        {

        }
    }
}
