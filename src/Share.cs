/*
 * Builds share URLs for Facebook and Twitter by escaping a stored link and opens them with
 * Application.OpenURL.
 */
using UnityEngine;

public class Share
{
    static string iTunesLink = "https://www.facebook.com";
    static string playStoreLink = string.Empty;
    static string windowStore = string.Empty;
    static string twitterLink = "https://www.facebook.com";

    public static void FacebookShare()
    {
        string link = playStoreLink;
        // EscapeUriString escapes characters not allowed in a URI but leaves reserved ones such as
        // ? and & as they are.
        string FBpostUrl = "https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeUriString(link);
        Application.OpenURL(FBpostUrl);
    }
    public static void TwitterShare()
    {
        string link = playStoreLink;
        string tweeetUrl = "http://www.twitter.com//intent/tweet?url=" + System.Uri.EscapeUriString(twitterLink);
        Application.OpenURL(tweeetUrl);
    }
}
