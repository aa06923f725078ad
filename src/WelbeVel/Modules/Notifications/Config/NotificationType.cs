namespace WelbeVel.Modules.Notifications.Config {

	/// <summary>
	/// The dialogs; each notification view shows for its own type only.
	/// </summary>
	public enum NotificationType {
		BuyItem,
		NoMoney,
		NotPassedRestrictionLevel,
		LevelUp,
		QuitGame
	}
}
