/*
 * Tutorial step that ends once no reward is available, polling every game update until then.
 */
using Mercury;

public class WaitRewardEmpty : AbstractTutorial {
	public WaitRewardEmpty() {}

	private void Check(float dt)
	{
		if(NotificationCenter.IsRewardAvailable() <= 0)
		{
			EndTutorial();
		}
	}

	protected override void _StartTutorial() {
		if(NotificationCenter.IsRewardAvailable() <= 0)
		{
			EndTutorial();
		}
		else
		{
			MercuryGame.Instance.onGameUpdate += Check;
		}
	}

	protected override void _EndTutorial() {
		// Detaches the poll started in _StartTutorial.
		MercuryGame.Instance.onGameUpdate -= Check;
	}
}
