/// <summary>
/// Holds one GoogleAnalyticsV3 instance, made when the class first initializes.
/// </summary>
public class Analytics { public static GoogleAnalyticsV3 gua = new GoogleAnalyticsV3(); }
