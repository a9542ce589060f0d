// Stand-in for the Google Mobile Ads service (Android.Gms.Ads): a banner view that records its request and shows its
// place on the stand-in device's screen. It fetches no ad and uses no network. See README.md.
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdView : View
    {
        private AdRequest request;

        public void LoadAd(AdRequest request)
        {
            this.request = request;
        }

        public override string ToString()
        {
            return "banner place, " + (request == null ? "no ad requested" : "ad requested");
        }
    }

    public class InterstitialAd
    {
    }
}
