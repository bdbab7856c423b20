// Message 6, the player's pickup: the HUD shows that weapon.
public class WeaponPickupHandler : MessageHandler {
	private PropUsageCondition mPropUsageCondition;

	public WeaponPickupHandler(PropUsageCondition propUsageCondition) {
		mPropUsageCondition = propUsageCondition;
	}

	public override void handleMessage(Message msg) {
		if (msg.what == 6) {
			mPropUsageCondition.setWeapon(Weapons.transfer(msg.value1));
		}
	}
}
