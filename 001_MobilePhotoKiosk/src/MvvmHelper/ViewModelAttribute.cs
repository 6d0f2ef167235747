/*
 * Attribute that records a view model type on a class; it applies to classes only, once per class,
 * and is not inherited.
 */
using System;
using MobilePhotoKiosk.ViewModels;

namespace MobilePhotoKiosk.MvvmHelper
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class ViewModelAttribute : Attribute
    {

        public ViewModelAttribute(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; private set; }
    }
}
