/*
 * Bindable model of one product activation row. Each setter stores its value in the matching
 * backing field and raises PropertyChanged with that property's name. This lets a bound row update
 * when MainViewModel fills it from service data or marks it activated. Notification fires on every
 * set, even when the value is unchanged.
 */
namespace RaldaDor.RemoteActivatorUI.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class ProductActivation : INotifyPropertyChanged
    {
        #region - Fields -
        private DateTime _creationDate;
        private string _licenseKey;
        /// <summary>
        /// StartDate and EndDate are nullable; MainViewModel leaves EndDate null whenever Duration
        /// is 0.
        /// </summary>
        private DateTime? _startDate;
        private DateTime? _endDate;
        private string _id;
        private string _product;
        private string _displayName;
        private string _productVersion;
        private int _duration;
        private bool _activated;
        private bool _detached;
        #endregion

        #region - Public -

        /// <summary>
        /// Raised once per setter call; handlers get the property name, not the new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime CreationDate
        {
            get { return _creationDate; }
            set
            {
                _creationDate = value;
                OnPropertyChanged(nameof(CreationDate));
            }
        }
        /// <summary>
        /// Filled from service data; the key saved to disk after activation is not stored back
        /// here.
        /// </summary>
        public string LicenseKey
        {
            get { return _licenseKey; }
            set
            {
                _licenseKey = value;
                OnPropertyChanged(nameof(LicenseKey));
            }
        }
        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                OnPropertyChanged(nameof(StartDate));
            }
        }
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                OnPropertyChanged(nameof(EndDate));
            }
        }
        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
        public string Product
        {
            get { return _product; }
            set
            {
                _product = value;
                OnPropertyChanged(nameof(Product));
            }
        }
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                OnPropertyChanged(nameof(DisplayName));
            }
        }
        public string ProductVersion
        {
            get { return _productVersion; }
            set
            {
                _productVersion = value;
                OnPropertyChanged(nameof(ProductVersion));
            }
        }
        /// <summary>
        /// MainViewModel sets Detached to false and Activated to true after a successful
        /// activation.
        /// </summary>
        public bool Detached
        {
            get { return _detached; }
            set
            {
                _detached = value;
                OnPropertyChanged(nameof(Detached));
            }
        }
        public bool Activated
        {
            get { return _activated; }
            set
            {
                _activated = value;
                OnPropertyChanged(nameof(Activated));
            }
        }
        /// <summary>
        /// A Duration of 0 is the case MainViewModel uses to clear EndDate, both when loading and
        /// after activation.
        /// </summary>
        public int Duration
        {
            get { return _duration; }
            set
            {
                _duration = value;
                OnPropertyChanged(nameof(Duration));
            }
        }
        #endregion

        #region - Events raising methods -
        /// <summary>
        /// Every setter passes its name with nameof, so the CallerMemberName default is not relied
        /// on. With no subscribers nothing is raised.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
