// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package: the Interaction.Behaviors list of an
// element, which attaches each behaviour put into it to that element.
using System.Collections.ObjectModel;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj.GetValue(BehaviorsProperty) is not BehaviorCollection behaviors)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }

            return behaviors;
        }
    }

    public class BehaviorCollection : Collection<IAttachedObject>
    {
        private readonly DependencyObject _associatedObject;

        public BehaviorCollection(DependencyObject associatedObject)
        {
            _associatedObject = associatedObject;
        }

        /// <summary>
        /// Removing a behaviour leaves it attached in this stub, whereas the library calls Detach
        /// on removal.
        /// </summary>
        protected override void InsertItem(int index, IAttachedObject item)
        {
            base.InsertItem(index, item);
            item.Attach(_associatedObject);
        }
    }
}
