/*
 * Downloads a URL's bytes and decodes them into a string using the response's declared charset.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Fetches a page of 4899.com as text.
/// </summary>
public class PageFetcher
{
    public static string Get(string url)
    {
        WebClient client = new WebClient();
        byte[] data = client.DownloadData(url);
        Match charset = Regex.Match(client.ResponseHeaders["Content-Type"] ?? "", "charset=([\\w-]+)", RegexOptions.IgnoreCase);
        // When the Content-Type header has no charset=... parameter, gb2312 is assumed.
        Encoding encoding = Encoding.GetEncoding(charset.Success ? charset.Groups[1].Value : "gb2312");
        return encoding.GetString(data);
    }
}
