/*
 * Builds one attack from the attacker's colour and applies it to every other living player. It
 * then destroys its own object, all within initialize.
 */
using UnityEngine;

// 行動カードの攻撃を相手全員に当てる（旧方式 : GlobalSpace.createAction）
public class ActionRequest : MonoBehaviour
{
	public void initialize( CardParam param, GirlObject girl )
	{
		// 攻撃色 = 本体色 x カードの攻撃倍率 x 攻撃レート（各成分）
		ColorRGB main = girl.getMainColor();
		ColorRGB rate = param.getAtkRateColor();
		float attackRate = girl.getAttackRate();
		ColorRGB attack = new ColorRGB(
			main.getR() * rate.getR() * attackRate,
			main.getG() * rate.getG() * attackRate,
			main.getB() * rate.getB() * attackRate );
		ActionData actData = new ActionData( attack, girl.getPlayerIndex() );

		// Player indices 1 to 4; missing players, the attacker and zero-life targets are skipped,
		// and all hit targets share one ActionData.
		for( int i = 1; i < 5; i++ )
		{
			GirlObject target = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( i );
			if( target != null && target != girl && target.getLife() > 0 )
			{
				target.damage( actData );
			}
		}

		Utility.Instantiate.Destroy( gameObject );
	}
}
