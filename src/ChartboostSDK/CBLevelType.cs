namespace ChartboostSDK
{
	/**
	 * CBLevelTypes used for reporting Level Completion.
	 */
	public enum CBLevelType
	{
		/// <summary>
		/// Numbering starts at 1, so later members are 2 to 5.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1, //!< The player has reached a new highest level
		CURRENT_AREA, //!< The player has changed a world or major play area
		CHARACTER_LEVEL, //!< The player has reached a new level of power
		OTHER_SEQUENTIAL, //!< Any other level complete event that occurs in an ordered sequence
		OTHER_NONSEQUENTIAL, //!< Any other level complete event that does not belong in an ordered sequence
	}
}
