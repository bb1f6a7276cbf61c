// Stands in for an ad network's AdController: it reaches no network, shows no ad and never calls back.
using System.Collections.Generic;

public class AdController
{
	public const int TYPE_DISPLAY = 1;
	public static string sectionId;
	public static int adType;
	// The section of each load request, in order.
	public static readonly List<string> requests = new List<string>();

	public static void initAdWithSectionId (string id, int type)
	{
		sectionId = id;
		adType = type;
	}

	public static void loadAd ()
	{
		requests.Add(sectionId);
	}
}
