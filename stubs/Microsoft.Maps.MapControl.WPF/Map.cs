// Stands in for the Bing Maps WPF control, which NuGet does not serve here, and draws no map.
// It holds the view's centre, zoom level and heading, raises ViewChangeOnFrame when the centre
// or the zoom level changes, and lays out its children as a Canvas does.
using System;
using System.Windows.Controls;

namespace Microsoft.Maps.MapControl.WPF
{
    public class Location
    {
        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class MapEventArgs : EventArgs
    {
    }

    public class Map : Canvas
    {
        private Location _center = new Location();
        private double _zoomLevel = 1;

        // Raised only when a value changes, so a handler may set the same view again.
        public event EventHandler<MapEventArgs> ViewChangeOnFrame;

        public double Heading { get; set; }

        public Location Center
        {
            get { return _center; }
            set
            {
                bool changed = value.Latitude != _center.Latitude || value.Longitude != _center.Longitude;
                _center = value;
                if (changed) ViewChangeOnFrame?.Invoke(this, new MapEventArgs());
            }
        }

        public double ZoomLevel
        {
            get { return _zoomLevel; }
            set
            {
                bool changed = value != _zoomLevel;
                _zoomLevel = value;
                if (changed) ViewChangeOnFrame?.Invoke(this, new MapEventArgs());
            }
        }
    }
}
