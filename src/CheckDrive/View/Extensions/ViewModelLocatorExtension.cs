/*
 * A XAML markup extension that supplies a view model as the value of a property such as
 * DataContext. The instance comes from a resolver installed once through InitResolver; until then
 * every lookup throws. The type is either given explicitly or derived from the view's full type
 * name. When no type can be found, the value is null.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace CheckDrive.View.Extensions
{
    [MarkupExtensionReturnType(typeof(object))]
    public class ViewModelLocatorExtension : MarkupExtension
    {
        /// <summary>
        /// Stays a throwing placeholder until InitResolver replaces it.
        /// </summary>
        private static Func<Type, object> _getInstance = t => throw new InvalidOperationException("IoC not initialized!");

        public ViewModelLocatorExtension() { }

        public ViewModelLocatorExtension(Type type)
        {
            Type = type;
        }

        [ConstructorArgument("type")]
        public Type Type { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            Type viewModelType = Type ?? ResolveViewModelTypeFromView(serviceProvider);
            // Returns null, without calling the resolver, when no type could be determined.
            return viewModelType == null ? null : _getInstance(viewModelType);
        }

        public static void InitResolver(Func<Type, object> resolver)
        {
            _getInstance = resolver;
        }

        private static Type ResolveViewModelTypeFromView(IServiceProvider serviceProvider)
        {
            if (serviceProvider.GetService(typeof(IProvideValueTarget)) is not IProvideValueTarget provideValueTarget)
                return null;

            // A target that is not a FrameworkElement throws, while a missing value target only
            // yields null.
            var view = provideValueTarget.TargetObject as FrameworkElement ?? throw new InvalidOperationException($"Target must inherit from {nameof(FrameworkElement)}");
            return GetViewModelType(view);
        }

        private static Type GetViewModelType(FrameworkElement view)
        {
            // Replaces every "View" in the full name, so "CheckDrive.View.MainView" becomes
            // "CheckDrive.ViewModel.MainViewModel". Type.GetType with a name that has no assembly
            // part returns null if the type is not found.
            return Type.GetType(view.GetType().FullName.Replace("View", "ViewModel"));
        }
    }
}
