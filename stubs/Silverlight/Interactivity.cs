// Plain stand-in for Blend's interactivity library (System.Windows.Interactivity), which hosts
// FeedReader's actions and can't be had here. Called members only.
using System;

namespace System.Windows.Interactivity
{
    public abstract class TriggerAction<T>
    {
        protected abstract void Invoke(Object parameter);
    }
}
