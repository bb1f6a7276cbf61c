/*
 * Declares two global enums: nine screen touch regions, and six alignments plus None.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public enum TouchPosition {
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
}

public enum Alignment {
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
}
