/*
 * View model behind the main window. The serial key is parsed for a one-character product id and a
 * hex version digit. These choose the logo, the version caption and the product whose activations
 * are fetched. After SignInAsync succeeds, LoadDataAsync turns service records into
 * ProductActivation rows. ActivateCommand runs ActivateAsync on the selected row, and a handler
 * hooked to each execution calls OnActivationCompleted, which saves the returned key to disk and
 * updates that row.
 */
namespace RaldaDor.RemoteActivatorUI.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Media.Imaging;
    using Commands;
    using RaldaDor.RemoteActivatorApi;
    using RaldaDor.RemoteActivatorApi.Errors;
    using RaldaDor.RemoteActivatorUI.Entities;
    using RaldaDor.RemoteActivatorUI.Utils;
    using RaldaDor.WebHubExchangeData.Dtos;
    using Newtonsoft.Json;
    using Properties;

    public class MainViewModel : INotifyPropertyChanged
    {
        #region - Settings -
        /// <summary>
        /// The product id is the fourth character from the end and the version the third. For a
        /// ten-character key, Substring starts at 10-(3+1)=6 and 10-(2+1)=7.
        /// </summary>
        private const int k_product_pos_from_end = 3;
        private const int k_version_pos_from_end = 2;
        private const int k_serial_key_product_field_lenght = 1;
        private const int k_serial_key_version_field_lenght = 1;
        /// <summary>
        /// Both files are resolved against the current working directory, which may differ from the
        /// executable's folder.
        /// </summary>
        private const string k_extern_data_folder = "ExternData";
        private const string k_products_data_file = "Products.data";
        private const string k_activation_key_file = "act.txt";
        private const string k_cad_and_pillar_id = "A";
        private const string k_civil_design_id = "B";
        #endregion

        #region - Fields -
        private readonly RemoteActivator _remoteActivator;
        private readonly string _productId;
        private readonly string _productVersion;
        private readonly string _serialKey;

        /// <summary>
        /// Maps product ids to display names; stays null when the data file is missing or
        /// unreadable.
        /// </summary>
        private Dictionary<string, string> _displayNames;
        private bool _activationCompleted;
        private BitmapImage _programLogo;
        private bool _loading;
        #endregion

        #region - Public -
        public event PropertyChangedEventHandler PropertyChanged;

        public bool Loading
        {
            get { return _loading; }
            set
            {
                if (value != _loading)
                {
                    _loading = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool ActivationCompleted
        {
            get { return _activationCompleted; }
            set
            {
                if (_activationCompleted != value)
                {
                    _activationCompleted = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Logo specifico per la traduzione del marchio del programma
        /// </summary>
        public BitmapImage ProgramLogo
        {
            get { return _programLogo; }
            private set
            {
                if (_programLogo != value)
                {
                    _programLogo = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Only products A and B get a caption, showing one less than the parsed version: version
        /// "10" gives "Ver. 9". An empty or non-numeric version gives an empty caption. Its inputs
        /// are fixed in the constructor, so it raises no change notification.
        /// </summary>
        public string ProductVersionCaption
        {
            get
            {
                if (_productId == k_civil_design_id || _productId == k_cad_and_pillar_id)
                {
                    if (int.TryParse(_productVersion, out int productVersion))
                    {
                        return $"Ver. {productVersion - 1}";
                    }
                }
                return string.Empty;
            }
        }

        public ProductActivation SelectedActivation { get; set; }

        /// <summary>
        /// Set by ActivateAsync from SelectedActivation when an activation starts, so completion
        /// updates that row even if the selection changes meanwhile.
        /// </summary>
        public ProductActivation ProductToActivate { get; set; }

        public AsyncCommand<ActivationDto> ActivateCommand { get; private set; }

        #endregion
        #region - Implementation -

        public string ProductVersion
        {
            get
            {
                return _productVersion;
            }
        }

        public ObservableCollection<ProductActivation> ProductActivations { get; set; } = new ObservableCollection<ProductActivation>();

        public MainViewModel(string url, string serialKey)
        {
            // Each time the command reports a new Execution, a fresh handler is attached to it.
            // That handler calls OnActivationCompleted with the execution's Result when the
            // execution raises a change for IsSuccessfullyCompleted.
            ActivateCommand = new AsyncCommand<ActivationDto>(ActivateAsync);
            ActivateCommand.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(AsyncCommand<ActivationDto>.Execution))
                {
                    ActivateCommand.Execution.PropertyChanged += (s1, e1) =>
                    {
                        if (e1.PropertyName == nameof(NotifyTaskCompletion<ActivationDto>.IsSuccessfullyCompleted))
                        {
                            OnActivationCompleted(((NotifyTaskCompletion<ActivationDto>)s1).Result);
                        }
                    };
                }
            };

            // The key is parsed here, so a key shorter than four characters makes Substring throw
            // and the view model is not created.
            _remoteActivator = new RemoteActivator(url);
            _serialKey = serialKey;
            _productId = GetProductIdFromSerialKey(serialKey);
            _productVersion = GetProductVersionFromSerialKey(serialKey);

            LoadProgramLogo(_productId);
            LoadDisplayNames();
        }

        private void LoadProgramLogo(string productId)
        {
            if (productId == k_civil_design_id)
            {
                ProgramLogo = new BitmapImage(new Uri("pack://application:,,,/Images/CD-full-color2.png"));
            }
            else if (productId == k_cad_and_pillar_id)
            {
                ProgramLogo = new BitmapImage(new Uri("pack://application:,,,/Images/CP-full-color2.png"));
            }
        }

        /// <summary>
        /// Expects a JSON object mapping product ids to names. Any read or parse error is
        /// swallowed, and names then fall back to the ids.
        /// </summary>
        private void LoadDisplayNames()
        {
            var path = Path.Combine(Directory.GetCurrentDirectory(), k_extern_data_folder, k_products_data_file);

            if (File.Exists(path))
            {
                try
                {
                    var json = File.ReadAllText(path);
                    _displayNames = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                }
                catch (Exception)
                {
                }
            }
        }

        private string GetProductIdFromSerialKey(string serialKey)
        {
            // Example: for "ABCDEFB5QR" this returns "B".
            return serialKey.Substring(serialKey.Length - (k_product_pos_from_end + k_serial_key_product_field_lenght), k_serial_key_product_field_lenght);
        }

        private string GetProductVersionFromSerialKey(string serialKey)
        {
            var versionHex = serialKey.Substring(serialKey.Length - (k_version_pos_from_end + k_serial_key_version_field_lenght), k_serial_key_version_field_lenght);
            // The single character is read as hex, so "A" becomes "10" and "5" stays "5". A
            // non-hex character gives an empty string, which later yields an empty caption.
            if (!long.TryParse(versionHex, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out long productVersion))
            {
                return string.Empty;
            }
            else
            {
                return productVersion.ToString();
            }
        }

        private void OnActivationCompleted(ActivationDto dto)
        {
            // The row changes only if the key was saved; a null or empty key counts as failure.
            if (WriteActivationKey(dto.Key))
            {
                // Duration 0 drops the end date, the same rule LoadDataAsync applies to loaded
                // rows.
                if (ProductToActivate.Duration == 0)
                {
                    dto.EndDate = null;
                }
                ProductToActivate.StartDate = dto.StartDate;
                ProductToActivate.EndDate = dto.EndDate;
                ProductToActivate.Activated = true;
                ProductToActivate.Detached = false;
                // Nothing resets this to false, so it notifies only on the first successful
                // activation.
                ActivationCompleted = true;
            }
            else
            {
                System.Windows.MessageBox.Show(Resources.ErrorActivate,
                    Resources.ErrorCaption,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
        }

        private bool WriteActivationKey(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                // Overwrites act.txt in the working directory; any write error is swallowed and
                // reported as false.
                var filename = Path.Combine(Directory.GetCurrentDirectory(), k_activation_key_file);
                try
                {
                    File.WriteAllText(filename, key);
                    return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        private string GetDisplayName(string productId)
        {
            if (_displayNames == null || !_displayNames.TryGetValue(productId, out string displayName))
            {
                // Usa il product id senza traduzione
                return productId;
            }
            return displayName;
        }

        /// <summary>
        /// Subtracts one from the service's version for display, so "3" becomes "2". Null, empty or
        /// non-numeric input gives an empty string.
        /// </summary>
        private string MakeCustomerProductVersion(string productVersion)
        {
            if (!string.IsNullOrEmpty(productVersion))
            {
                int version = 0;
                if (int.TryParse(productVersion, out version))
                {
                    version--;
                    return version.ToString();
                }
            }
            return string.Empty;
        }

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only RemoteActivatorApiException is handled, by showing a message and returning false;
        /// other exceptions reach the caller.
        /// </summary>
        public async Task<bool> SignInAsync()
        {
            try
            {
                return await _remoteActivator.SignInAsync();
            }
            catch(RemoteActivatorApiException)
            {
                System.Windows.MessageBox.Show(Resources.LoginErrorMessage,
                    Resources.ErrorCaption,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
            return false;
        }

        /// <summary>
        /// Appends to ProductActivations without clearing it. Loading is set back after the try
        /// block, so it also returns to false after a failure. The wait cursor lasts until the
        /// awaited call and row building finish.
        /// </summary>
        public async Task LoadDataAsync()
        {
            using (new WaitCursor())
            {
                try
                {
                    Loading = true;
                    // Requests only activations for the product id parsed from the serial key.
                    var activations = await _remoteActivator.ActivationsAuthAsync(_productId);
                    activations.ToList().ForEach(e =>
                    {
                        ProductActivations.Add(new ProductActivation
                        {
                            CreationDate = e.CreationDate,
                            LicenseKey = e.LicenseKey,
                            StartDate = e.StartDate,
                            EndDate = e.Duration == 0 ? default(DateTime?) : e.EndDate,
                            Id = e.Id,
                            Product = e.Product,
                            DisplayName = GetDisplayName(e.Product),
                            ProductVersion = MakeCustomerProductVersion(e.ProductVersion),
                            Duration = e.Duration,
                            Activated = e.Activated,
                            Detached = e.Detached
                        });
                    });
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(Resources.ErrorLoadActivations + "( " + ex.Message + " )",
                            Resources.ErrorCaption,
                            System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Hand);
                }
                Loading = false;
            }
        }

        public async Task<ActivationDto> ActivateAsync()
        {
            using (new WaitCursor())
            {
                try
                {
                    // A null SelectedActivation fails when Id is read and is rethrown in the same
                    // wrapped form.
                    ProductToActivate = SelectedActivation;
                    return await _remoteActivator.ActivateAuthAsync(ProductToActivate.Id, _serialKey, _productVersion);
                }
                catch (Exception ex)
                {
                    // Rethrown with the ErrorActivate text and the original message; the original
                    // exception is not attached as inner.
                    throw new Exception(Resources.ErrorActivate + " ( " + ex.Message + " )");
                }
            }
        }

        public async Task RefreshAsync()
        {
            ActivateCommand.ResetError();
            // Clearing is needed because LoadDataAsync only appends.
            ProductActivations.Clear();
            await LoadDataAsync();
        }

        /// <summary>
        /// When this returns false, the window asks for confirmation before closing.
        /// </summary>
        public bool CanClose() => ActivateCommand.CanExecute(null);

        #endregion        
    }
}
