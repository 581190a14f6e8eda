// Stand-in for the ad plugin's Java class com.example.googleplayplugin.playads, an interstitial ad
// service on the device: no network; a requested interstitial counts as loaded until it is shown.
using UnityEngine;

namespace com.example.googleplayplugin
{
    public class playads
    {
        string unit;

        /// <summary>Requests an interstitial for that ad unit.</summary>
        public void playintads(string unitId) => unit = unitId;

        public bool isInterstitialLoaded() => unit != null;

        public void displayInterstitial()
        {
            if (unit == null) return;
            Engine.Out.WriteLine($"interstitial {unit} shown");
            unit = null;
        }
    }
}
