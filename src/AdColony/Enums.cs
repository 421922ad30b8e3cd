using System;


namespace AdColony
{
	/// <summary>
	/// Unknown is declared first, so it is the default value 0 for this and the other metadata
	/// enums.
	/// </summary>
	public enum AdMetadataEducationLevelType
	{
		Unknown,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree
	}

	public enum AdMetadataGenderType
	{
		Unknown,
		Male,
		Female
	}

	public enum AdMetadataMaritalStatusType
	{
		Unknown,
		Single,
		Married
	}

	/// <summary>
	/// Values are implicit from 0 in declared order. Reordering or inserting members changes the
	/// numbers.
	/// </summary>
	public enum AdOrientationType
	{
		AdColonyOrientationPortrait,
		AdColonyOrientationLandscape,
		AdColonyOrientationAll
	}

	//Enumeration for zone type.
	public enum AdZoneType
	{
		AdColonyZoneTypeInterstitial,
		AdColonyZoneTypeBanner,
		AdColonyZoneTypeNative
	}

	//Available engagement types for IAP Promos
	public enum AdsIAPEngagementType
	{
		/// <summary>
		/// Implicit values 0 and 1 follow declaration order.
		/// </summary>
		AdColonyIAPEngagementEndCard, 		//Engagement will occur when the end card of a video it shown.
		AdColonyIAPEngagementOverlay,			//Engagement occurs when the overlay of a video is clicked.
	}
}
