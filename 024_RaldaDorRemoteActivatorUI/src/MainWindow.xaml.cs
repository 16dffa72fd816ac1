/*
 * Main window that signs in through AuthService when initialized, then shows itself and loads the
 * activation list from MainViewModel, which is also its DataContext. Clicking a column header
 * sorts by that column and draws a SortAdorner arrow. Refreshing reloads data and drops sorting.
 * Closing asks for confirmation when the view model reports it cannot close.
 */
namespace RaldaDor.RemoteActivatorUI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Diagnostics;
    using System.Windows.Navigation;
    using Properties;
    using ViewModels;
    using System.ComponentModel;
    using Controls;
    using System.Windows.Documents;
    using Service;

    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region - Settings -

        private const string k_local_url = "http://localhost:54899/";

        #endregion

        #region - Fields -
        /// <summary>
        /// Field initializers run before the constructor, so App.Arguments.SerialKey must already
        /// be set when this window is created.
        /// </summary>
        private readonly MainViewModel _viewModel = new MainViewModel(Settings.Default.Url, ((App)Application.Current).Arguments.SerialKey);
        private GridViewColumnHeader _listViewSortCol = null;
        private SortAdorner _listViewSortAdorner = null;

        #endregion

        #region - Construction -
        public MainWindow()
        {
            InitializeComponent();
            DataContext = _viewModel;
        }
        #endregion

        #region - Events -
        /// <summary>
        /// When sign-in returns false the window closes, so the list is never loaded without a
        /// successful login.
        /// </summary>
        private async void Window_Initialized(object sender, System.EventArgs e)
        {
            var authService = new AuthService(_viewModel);
            var logged = await authService.Auth();
            if (logged)
            {
                Show();
                Activate();
                await _viewModel.LoadDataAsync();
            }
            else
            {
                Close();
            }
        }

        private async void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            await _viewModel.RefreshAsync();
            // Sorting is cleared after the reload, so rows keep the order they arrived in and no
            // header shows an arrow.
            ResetColumnHeaderOrder();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (_viewModel.CanClose() == false)
            {
                // The default button is No, and any answer other than Yes cancels the close.
                if (MessageBox.Show(Properties.Resources.ClosingMessage,
                        Properties.Resources.CloseCaption,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question,
                        MessageBoxResult.No) != MessageBoxResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        #endregion

        #region - Events -
        /// <summary>
        /// ResetColumnHeaderOrder first removes the previous arrow and sort, so at most one column
        /// sorts at a time. Clicking the same header while its arrow is ascending switches to
        /// descending; any other click sorts ascending. For example, clicking one header three
        /// times gives ascending, descending, ascending. On the first click _listViewSortCol is
        /// null, so the &amp;&amp; stops before the adorner is read.
        /// </summary>
        private void GridViewColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            ResetColumnHeaderOrder();

            ListSortDirection direction = ListSortDirection.Ascending;

            var headerClicked = sender as GridViewColumnHeader;

            if (_listViewSortCol == headerClicked && _listViewSortAdorner.Direction == ListSortDirection.Ascending)
            {
                direction = ListSortDirection.Descending;
            }

            _listViewSortCol = headerClicked;
            _listViewSortAdorner = new SortAdorner(_listViewSortCol, direction);

            AdornerLayer.GetAdornerLayer(_listViewSortCol).Add(_listViewSortAdorner);
            // The clicked header's Tag supplies the property path used for sorting.
            ProductActivationsListView.Items.SortDescriptions.Add(new SortDescription(headerClicked.Tag.ToString(), direction));
        }
        #endregion

        #region - Private -
        private void ResetColumnHeaderOrder()
        {
            if (_listViewSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(_listViewSortCol).Remove(_listViewSortAdorner);
                ProductActivationsListView.Items.SortDescriptions.Clear();
            }
        }
        #endregion
    }

}
