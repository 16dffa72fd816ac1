/*
 * Reads the command line at startup. The first argument becomes the serial key stored in
 * Arguments. An optional second argument sets the UI culture, but only when it is en-US or it-IT.
 * With no arguments the app shows an error and shuts down.
 */
namespace RaldaDor.RemoteActivatorUI
{
    using System.Threading;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Markup;
    using RaldaDor.RemoteActivatorUI.Entities;
    using RaldaDor.RemoteActivatorUI.Properties;

    /// <summary>
    /// Logica di interazione per App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region - Settings -

        private string k_culture_en_us = "en-US";
        private string k_culture_it_it = "it-IT";

        #endregion

        #region - Properties -

        public ApplicationArguments Arguments { get; } = new ApplicationArguments();

        #endregion

        #region - Events -

        /// <summary>
        /// base.OnStartup raises the Startup event, so the culture is applied before any Startup
        /// handler runs and before windows are built.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args.Length > 1)
            {
                SetCurrentCulture(e.Args[1]);
            }

            base.OnStartup(e);
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // One argument is enough. The culture then stays the system default and no language
            // metadata is overridden.
            if (e.Args.Length == 0)
            {
                MessageBox.Show(RemoteActivatorUI.Properties.Resources.InvalidParametersNumberMessage,
                    RemoteActivatorUI.Properties.Resources.ActivationsCaption,
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                Current.Shutdown();
                return;
            }
            Arguments.SerialKey = e.Args[0];
        }

        #endregion

        #region - Private -

        private void SetCurrentCulture(string culture)
        {
            if (IsCultureSupported(culture))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            }
            // Runs even for an unsupported culture; WPF elements then take the language of the
            // unchanged current culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                     typeof(FrameworkElement),
                     new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        private bool IsCultureSupported(string culture)
        {
            return culture == k_culture_en_us || culture == k_culture_it_it;
        }
        #endregion
    }

}
