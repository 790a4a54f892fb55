/*
 * Gives static access to two social links set in the inspector, through the instance registered in
 * Awake. GetUrl returns an empty string for any other enum value.
 */
using UnityEngine;

public class UrlDictionary : MonoBehaviour
{
    static UrlDictionary instance;

    public string facebookUrl;
    public string twitterUrl;

    public enum Url
    {
        Facebook,
        Twitter
    };

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Must not run before Awake has set instance, because it reads the link fields through
    /// instance.
    /// </summary>
    public static string GetUrl(Url url)
    {
        switch (url)
        {
            case Url.Facebook:
                return instance.facebookUrl;
            case Url.Twitter:
                return instance.twitterUrl;
        }

        return string.Empty;
    }
}
