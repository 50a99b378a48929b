/*
 * Event data for a failed ad load, carrying the failure message.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        public String Message { get; set; }
    }
}
