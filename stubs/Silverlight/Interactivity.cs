// Plain stand-in for Blend's interactivity library (System.Windows.Interactivity), which hosts
// FeedReader's actions and can't be had here. Called members only.
using System;

namespace System.Windows.Interactivity
{
    public abstract class TriggerAction<T>
    {
        protected T AssociatedObject { get; private set; }

        // Attach and CallInvoke stand for the trigger attaching the action to its element and firing it.
        public void Attach(T associatedObject)
        {
            AssociatedObject = associatedObject;
        }

        public void CallInvoke(Object parameter)
        {
            Invoke(parameter);
        }

        protected abstract void Invoke(Object parameter);
    }
}
