/*
 * Passes sign-in to MainViewModel.SignInAsync and returns its result, keeping only the view model
 * reference.
 */
namespace RaldaDor.RemoteActivatorUI.Service
{
    using System.Threading.Tasks;
    using ViewModels;

    internal class AuthService
    {
        private MainViewModel _viewModel;

        public AuthService(MainViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        internal async Task<bool> Auth()
        {
            return await _viewModel.SignInAsync();
        }
    }
}
