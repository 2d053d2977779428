/*
 * Lets the user pick a centre point and a whole-number range on a map and hands them back through
 * Application.Current.Properties. Window_Loaded reads the starting values and centres the map.
 * Every later view change rounds the centre, shows it in the text boxes and redraws a translucent
 * circle sized from the slider. The map can also be moved by an address search against the Bing
 * Maps REST locations service, or by one reading from the device location watcher. Button_Click
 * writes the chosen values back under the same keys and closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Web;
using System.IO;
using System.Device.Location;

namespace UNOConsole
{
    public partial class WindowBingMap : Window
    {
        const string ApiKey = "YOUR_BING_MAPS_KEY";
        /// <summary>
        /// Centre rounded to six decimals; it is what the text boxes show and what Button_Click
        /// writes back, while MyMap.Center may still hold the unrounded value.
        /// </summary>
        private readonly Microsoft.Maps.MapControl.WPF.Location _loc = new Microsoft.Maps.MapControl.WPF.Location();
        /// <summary>
        /// Whole-number range, first read from the Range property in Window_Loaded and put back on
        /// the slider at every view change.
        /// </summary>
        private int _range = 1;


        //ロケーションを数回取得できるように
        GeoCoordinateWatcher watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.High);
        /// <summary>
        /// Major plus a tenth of minor, so version 6.2 gives 6.2; Window_Loaded compares this with
        /// 6.2 to enable the current-location button.
        /// </summary>
        readonly double _osVer = Environment.OSVersion.Version.Major + Environment.OSVersion.Version.Minor * 0.1;

        public WindowBingMap()
        {
            FontFamily = new System.Windows.Media.FontFamily("Meiryo UI");

            InitializeComponent();

            FitToScreen();
            // FitToScreen runs again whenever the display settings change, so the scale follows
            // the new work area. The static event is left when the window closes.
            SystemEvents.DisplaySettingsChanged += new EventHandler(this.DisplaySettingsChanged);
            Closed += (sender, e) => SystemEvents.DisplaySettingsChanged -= new EventHandler(this.DisplaySettingsChanged);

            //位置更新イベントの登録。ロケーションを更新された際の処理
            watcher.PositionChanged += watcher_PositionChanged;

        }
        private void DisplaySettingsChanged(object sender, EventArgs e)
        {
            FitToScreen();
        }

        void FitToScreen()
        {
            // Takes the smaller of the two work-area ratios so the whole layout fits, then keeps a
            // 10 percent margin; a 1978 by 1256 work area gives 2 and so a 1.8 scale.
            double scale = Math.Min(SystemParameters.WorkArea.Width / 989, SystemParameters.WorkArea.Height / 628);
            gridRoot.LayoutTransform = new ScaleTransform(scale * 0.9, scale * 0.9);
        }


        /// <summary>
        /// Runs on each frame of a view change, whether from panning, zooming or code that sets
        /// MyMap.Center, so every centre set in this window passes through here.
        /// </summary>
        private void MyMap_ViewChangeOnFrame(object sender, Microsoft.Maps.MapControl.WPF.MapEventArgs e)
        {
            Microsoft.Maps.MapControl.WPF.Map map = (Microsoft.Maps.MapControl.WPF.Map)sender;
            map.Heading = 0;

            // Rounds half away from zero to six decimals, for example 139.7671248 becomes
            // 139.767125.
            _loc.Latitude = Math.Round(map.Center.Latitude, 6, MidpointRounding.AwayFromZero);
            _loc.Longitude = Math.Round(map.Center.Longitude, 6, MidpointRounding.AwayFromZero);

            // Invariant culture keeps a dot as the decimal separator whatever culture App set on
            // this thread.
            TextBoxLat.Text = _loc.Latitude.ToString(CultureInfo.InvariantCulture);
            textBox_Long.Text = _loc.Longitude.ToString(CultureInfo.InvariantCulture);

            // Puts the stored range back on the slider; when that changes the value,
            // slider_Range_ValueChanged runs and redraws too.
            slider_Range.Value = _range;

            DrawCircle();
        }
        private void DrawCircle()
        {
            // The previous circle is removed before the new one is added.
            MyMap.Children.Clear();
            // Shrinks with the cosine of the latitude and halves at each zoom step; at latitude 0
            // and zoom 15 it is 156543 / 32768, about 4.78, so a slider value of 1 gives a radius
            // of about 209.
            double resolution = 156543 * Math.Cos(_loc.Latitude * Math.PI / 180) / Math.Pow(2, MyMap.ZoomLevel);
            //Draw Circle
            var circle = new System.Windows.Media.EllipseGeometry
            {
                Center = new Point(400, 300),
                RadiusX = (slider_Range.Value * 1000) / resolution,
                RadiusY = (slider_Range.Value * 1000) / resolution,
            };
            // 円の色
            System.Windows.Shapes.Path circlePath = new System.Windows.Shapes.Path()
            {
                Fill = System.Windows.Media.Brushes.Pink,
                Stroke = System.Windows.Media.Brushes.Black,
                StrokeThickness = 2,
                Opacity = 0.25,
                Data = circle
            };
            MyMap.Children.Add(circlePath);
            // The centre is set only when it is not the rounded one yet, so the ViewChangeOnFrame
            // that it raises calls this method once more and no further.
            if (MyMap.Center.Latitude != _loc.Latitude || MyMap.Center.Longitude != _loc.Longitude)
                MyMap.Center = new Microsoft.Maps.MapControl.WPF.Location(_loc.Latitude, _loc.Longitude);
            MyMap.Focus();
        }
        /// <summary>
        /// Stores the rounded centre and the slider value under the same keys Window_Loaded read
        /// them from, then closes the window.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Properties["Latitude"] = _loc.Latitude;
            Application.Current.Properties["Longitude"] = _loc.Longitude;
            Application.Current.Properties["Range"] = slider_Range.Value;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            button_Current.IsEnabled = false;
            ButtonSet.IsEnabled = false;
            // All three properties must be set before the window loads, since a missing key makes
            // ToString throw; the values are parsed with the thread culture.
            double lat = double.Parse(Application.Current.Properties["Latitude"].ToString());
            double lon = double.Parse(Application.Current.Properties["Longitude"].ToString());
            _range = int.Parse(Application.Current.Properties["Range"].ToString());

            // The current-location button is enabled only from version 6.2 on; ButtonSet is
            // enabled once the stored values have been read.
            button_Current.IsEnabled = (_osVer >= 6.2);
            ButtonSet.IsEnabled = true;
            MyMap.Focus();

            // The handler is attached before the centre is set, so the first centre already gets
            // rounded, fills the text boxes and draws the circle.
            MyMap.ViewChangeOnFrame += MyMap_ViewChangeOnFrame;

            MyMap.Center = new Microsoft.Maps.MapControl.WPF.Location(lat, lon);
            MyMap.ZoomLevel = 15;

        }
        private void GeoPositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            double lat = e.Position.Location.Latitude;
            double lon = e.Position.Location.Longitude;
            MyMap.Center = new Microsoft.Maps.MapControl.WPF.Location(lat, lon);
        }

        private void button_Current_Click(object sender, RoutedEventArgs e)
        {
            //位置情報取得開始
            watcher.Start();
        }

        /// <summary>
        /// Centres the map on the watcher's reading and stops it, so each click on button_Current
        /// moves the map once.
        /// </summary>
        private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            GeoCoordinate c = watcher.Position.Location;
            double lat = c.Latitude;
            double lon = c.Longitude;
            MyMap.Center = new Microsoft.Maps.MapControl.WPF.Location(lat, lon);

            watcher.Stop();
        }

        private void slider_Range_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // _range keeps the slider value, read back through its invariant text as an int;
            // DrawCircle itself sizes the circle from slider_Range.Value.
            _range = int.Parse(slider_Range.Value.ToString(CultureInfo.InvariantCulture));
            DrawCircle();
            MyMap.Focus();
        }

        private void button_ZoomUp_Click(object sender, RoutedEventArgs e)
        {
            // Zoom steps by one only while below 22; the other button steps down only while above
            // 1.
            if (MyMap.ZoomLevel < 22) { MyMap.ZoomLevel += 1; }
        }

        private void button_ZoomBack_Click(object sender, RoutedEventArgs e)
        {
            if (1 < MyMap.ZoomLevel) MyMap.ZoomLevel -= 1;
        }

        private void ButtonSearch_Click(object sender, RoutedEventArgs e)
        {
            if (TextBoxAddress.Text == "")
            {
                MessageBox.Show(Properties.Resources.ERR_SPECIFY_ADDRESS, Properties.Resources.ERROR, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            try
            {
                // The address is URL-encoded into the query, and c=ja-JP asks the service for
                // results in that culture.
                string url = string.Format("http://dev.virtualearth.net/REST/v1/Locations?query={0}&key={1}&c=ja-JP",
                    HttpUtility.UrlEncode(TextBoxAddress.Text), ApiKey);

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "GET";
                req.Accept = "application/json";

                //プロキシーを使用に設定されていたら
                if (MainWindow.UseProxy)
                {
                    // プロキシの設定
                    WebProxy wp = new WebProxy("http://" + MainWindow.ProxyServer + ":" + MainWindow.ProxyPort);
                    // Host and port from MainWindow's static settings are joined into an http
                    // proxy address used only for this request.
                    req.Proxy = wp;
                }

                string document;
                // The response and its reader are both disposed once the whole JSON body has been
                // read into a string.
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(res.GetResponseStream()))
                {
                    document = sr.ReadToEnd();
                }
                RootObject ro = JsonConvert.DeserializeObject<RootObject>(document);
                // A match needs status 200 and at least one estimated result in the first resource
                // set; only the first resource is used.
                if (ro.statusCode == 200 && 0 < ro.resourceSets[0].estimatedTotal)
                {
                    TextBoxAddress.Text = ro.resourceSets[0].resources[0].address.formattedAddress;

                    // Coordinates come as latitude then longitude; setting the centre raises
                    // ViewChangeOnFrame, which rounds it and redraws the circle.
                    double lat = ro.resourceSets[0].resources[0].point.coordinates[0];
                    double lon = ro.resourceSets[0].resources[0].point.coordinates[1];
                    MyMap.Center = new Microsoft.Maps.MapControl.WPF.Location(lat, lon);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ERR_COULD_NOT_RETRIEVE_CURRENT_LOCATION, Properties.Resources.ERROR,
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            catch (WebException ex)
            {
                // ex.Response is null when there was no HTTP response at all, for example a
                // connection failure. Any error status, such as 401 for a wrong key, shows the
                // message too, and the response is closed.
                HttpWebResponse res = (HttpWebResponse)ex.Response;
                if (res == null)
                {
                    MessageBox.Show(Properties.Resources.ERR_COULD_NOT_RETRIEVE_CURRENT_LOCATION, Properties.Resources.ERROR,
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                MessageBox.Show(Properties.Resources.ERR_COULD_NOT_RETRIEVE_CURRENT_LOCATION, Properties.Resources.ERROR,
                    MessageBoxButton.OK, MessageBoxImage.Hand);
                res.Close();

            }
            
        }

       

        
    }

    /// <summary>
    /// Mirrors the JSON of the locations response with property names equal to its keys;
    /// ButtonSearch_Click reads only statusCode, estimatedTotal and the first resource's
    /// formattedAddress and point coordinates.
    /// </summary>
    public class RootObject
    {
        public string authenticationResultCode { get; set; }
        public string brandLogoUri { get; set; }
        public string copyright { get; set; }
        public List<ResourceSet> resourceSets { get; set; }
        public int statusCode { get; set; }
        public string statusDescription { get; set; }
        public string traceId { get; set; }

        public class ResourceSet
        {
            public int estimatedTotal { get; set; }
            public List<Resource> resources { get; set; }

            public class Resource
            {
                public string __type { get; set; }
                public List<double> bbox { get; set; }
                public string name { get; set; }
                /// <summary>
                /// Point here is the nested class below, not System.Windows.Point.
                /// </summary>
                public Point point { get; set; }
                public Address address { get; set; }
                public string confidence { get; set; }
                public string entityType { get; set; }
                public List<GeocodePoint> geocodePoints { get; set; }
                public List<string> matchCodes { get; set; }

                public class GeocodePoint
                {
                    public string type { get; set; }
                    public List<double> coordinates { get; set; }
                    public string calculationMethod { get; set; }
                    public List<string> usageTypes { get; set; }
                }

                public class Point
                {
                    public string type { get; set; }
                    public List<double> coordinates { get; set; }
                }

                public class Address
                {
                    public string addressLine { get; set; }
                    public string adminDistrict { get; set; }
                    public string countryRegion { get; set; }
                    public string formattedAddress { get; set; }
                    public string locality { get; set; }
                    public string postalCode { get; set; }
                }
            }
        }

    }

}
