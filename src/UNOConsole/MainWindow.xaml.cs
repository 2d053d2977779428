/*
 * Checks that the latitude and longitude typed in are valid numbers, then opens a modal map window
 * and exchanges the view with it through Application.Current.Properties. Before opening, the proxy
 * settings go into static fields, and the latitude, longitude and range go into the properties.
 * After the dialog closes, the same three keys are read back into the text boxes and the range
 * combo box.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace UNOConsole
{
    public partial class MainWindow : Window
    {
        // WindowBingMap's address search reads the proxy through these.
        public static bool UseProxy;
        public static string ProxyServer;
        public static string ProxyPort;

        public MainWindow()
        {
            InitializeComponent();

            ComboBoxRange.ItemsSource = Enumerable.Range(1, 10);
            ComboBoxRange.SelectedItem = 1;
        }

        private void ButtonMap_Click(object sender, RoutedEventArgs e)
        {
            double lat, lon;
            // Invariant parsing with NumberStyles.Float rejects thousands separators, so "35,6"
            // fails. The negated range test also rejects "NaN", because both comparisons are false
            // for it.
            if (!double.TryParse(TextBoxLat.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out lat) || !(-90 <= lat && lat <= 90))
            {
                MessageBox.Show(Properties.Resources.ERR_INVALID_LAT, Properties.Resources.ERROR, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (!double.TryParse(TextBoxLong.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out lon) || !(-180 <= lon && lon <= 180))
            {
                MessageBox.Show(Properties.Resources.ERR_INVALID_LONG, Properties.Resources.ERROR, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            UseProxy = CheckBoxProxy.IsChecked == true;
            ProxyServer = TextBoxProxyServer.Text;
            ProxyPort = TextBoxProxyPort.Text;

            // WindowBingMap reads these keys when it opens and hands the choice back under them.
            Application.Current.Properties["Latitude"] = lat;
            Application.Current.Properties["Longitude"] = lon;
            Application.Current.Properties["Range"] = (int)ComboBoxRange.SelectedItem;
            new WindowBingMap { Owner = this }.ShowDialog();

            TextBoxLat.Text = ((double)Application.Current.Properties["Latitude"]).ToString(CultureInfo.InvariantCulture);
            TextBoxLong.Text = ((double)Application.Current.Properties["Longitude"]).ToString(CultureInfo.InvariantCulture);
            // Convert.ToInt32 accepts whatever numeric type the map window stored, so the boxed
            // int matches one of the items from Enumerable.Range.
            ComboBoxRange.SelectedItem = Convert.ToInt32(Application.Current.Properties["Range"]);
        }
    }
}
