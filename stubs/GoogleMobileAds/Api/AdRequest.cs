// Stand-in for Google's mobile ads plugin: a request for an ad, with nothing targeted.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
