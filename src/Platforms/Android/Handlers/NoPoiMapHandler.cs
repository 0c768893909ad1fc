/*
 * Android map handler that turns points of interest on the GoogleMap off or on according to
 * NoPoiMap.HidePoi. On connect it asks the MapView for its GoogleMap asynchronously. When the
 * callback delivers it, the handler stores it and applies the style. Disconnect drops the stored
 * map, so ApplyStyleIfNeeded does nothing until a map arrives again.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Microsoft.Maui.Maps.Handlers;
using SyroRa.Views.Controls;
using System;

namespace SyroRa.Platforms.Android.Handlers
{
    public class NoPoiMapHandler : MapHandler
    {
        /// <summary>
        /// This field is null before the map is ready and after disconnect, and ApplyStyleIfNeeded
        /// checks for null.
        /// </summary>
        private GoogleMap? _googleMap;

        private const string NoPoiStyleJson = @"[{ ""featureType"": ""poi"", ""elementType"": ""all"", ""stylers"": [ { ""visibility"": ""off"" } ] }]";

        protected override void ConnectHandler(MapView platformView)
        {
            base.ConnectHandler(platformView);
            // The map is not available yet at this point, so styling waits for the callback.
            platformView.GetMapAsync(new MapReadyCallback(this));
        }

        protected override void DisconnectHandler(MapView platformView)
        {
            _googleMap = null;
            base.DisconnectHandler(platformView);
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;
            ApplyStyleIfNeeded();
        }

        public void ApplyStyleIfNeeded()
        {
            // The method returns early if the virtual view is not a NoPoiMap or no map has arrived
            // yet.
            if (VirtualView is not NoPoiMap noPoiMap || _googleMap == null)
                return;

            // Passing null clears any custom style, which restores the default POI display when
            // HidePoi is false.
            if (noPoiMap.HidePoi)
                _googleMap.SetMapStyle(new MapStyleOptions(NoPoiStyleJson));
            else
                _googleMap.SetMapStyle(null);
        }

        private class MapReadyCallback : Java.Lang.Object, IOnMapReadyCallback
        {
            /// <summary>
            /// The callback holds only a weak reference, so it does not keep a collected handler
            /// alive; a late ready event is then ignored.
            /// </summary>
            private readonly WeakReference<NoPoiMapHandler> _handlerRef;

            public MapReadyCallback(NoPoiMapHandler handler)
            {
                _handlerRef = new WeakReference<NoPoiMapHandler>(handler);
            }

            public void OnMapReady(GoogleMap googleMap)
            {
                if (_handlerRef.TryGetTarget(out var handler))
                    handler.OnMapReady(googleMap);
            }
        }
    }
}
