/*
 * Class-level attribute that stores a view model type for the class it marks; it may appear once
 * per class and subclasses don't inherit it.
 */
using System;
using MobilePhotoKiosk.MvvmHelper;
using Xamarin.Forms;

namespace MobilePhotoKiosk.MvvmHelper
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple =false)]
    public class ViewModelAttribute: Attribute
    {
        public ViewModelAttribute(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; private set; }
          
    }
}
