using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 캐릭터 입니다.
/// 캐릭터의 부드러운? 행동을 구현합니다.
/// </summary>
public class CharacterObject : MonoBehaviour, Hittable
{

	//인스펙터로 대입해야하는 속성
	/// <summary>
	/// 자신의 턴제 타입입니다.
	/// </summary>
	private TurnType turnType;
	/// <summary>
	/// 자신의 캐릭터 타입입니다.
	/// </summary>
	private CharacterType characterType;

	/// <summary>
	/// 화살표 애니메이터입니다.
	/// </summary>
	public Animator turnPoint;

	/// <summary>
	/// 블록 충돌 효과입니다.
	/// </summary>
	public GameObject hitEffect;

	/// <summary>
	/// HP바입니다.
	/// </summary>
	public Image hpBar;

	public Animator animator;

	/// <summary>
	/// 블록이 생성될 곳입니다.
	/// </summary>
	public Vector3 bulletPos;

	/// <summary>
	/// 캐릭터의 현재 HP
	/// </summary>
	private float fullHp = 5;
	private float currHp = 5;

	/// <summary>
	/// 캐릭터의 파워입니다.
	/// </summary>
	private float characterPower = 1;
	private float goldPower = 1;

	BulletBlock bullet;

	Vector3 recentShootDirection;

	Coroutine idleTimerRoutine;

	/// <summary>
	/// 캐릭터의 골드 파워를 가져옵니다.
	/// </summary>
	/// <returns></returns>
	public float GetGoldPower()
	{
		return goldPower;
	}


	/// <summary>
	/// 캐릭터를 초기화합니다.
	/// </summary>
	/// <param name="turnType_"></param>
	public void Init(TurnType turnType_, CharacterType cType)
	{
		turnType = turnType_;
		characterType = cType;
		// The controller is picked by casting characterType to an index, so the animatorController
		// array must follow CharacterType's declaration order.
		animator.runtimeAnimatorController = CharacterInfo.instance.animatorController[(int)characterType];

		switch (characterType)
		{
			case CharacterType.TaekwonBoy:
				characterPower *= 1.1f;
				break;
			case CharacterType.SoccerPlayer:
				// HP bonuses scale fullHp and currHp together so the bar starts full; the base 5
				// becomes 5.5 here.
				fullHp *= 1.1f;
				currHp *= 1.1f;
				break;
			case CharacterType.TennisGirl:
				goldPower *= 1.2f;
				break;
			case CharacterType.FarewellMan:
				goldPower *= 1.4f;
				break;
			case CharacterType.FarewellWoman:
				characterPower *= 1.1f;
				fullHp *= 1.1f;
				currHp *= 1.1f;
				break;
			case CharacterType.MuayThaiGirl:
				characterPower *= 1.2f;
				break;
			case CharacterType.Boxer:
				fullHp *= 1.2f;
				currHp *= 1.2f;
				break;
			case CharacterType.AngrySalaryman:
				goldPower *= 1.6f;
				break;
			case CharacterType.KarateMaster:
				characterPower *= 1.2f;
				fullHp *= 1.2f;
				currHp *= 1.2f;
				break;
			case CharacterType.KungfuGirl:
				characterPower *= 1.3f;
				break;
			case CharacterType.GolfGirl:
				fullHp *= 1.3f;
				currHp *= 1.3f;
				break;
			case CharacterType.BaseballPlayer:
				characterPower *= 1.3f;
				fullHp *= 1.3f;
				currHp *= 1.3f;
				break;
			case CharacterType.Judge:
				goldPower *= 2.0f;
				break;
			case CharacterType.OL:
				characterPower *= 1.5f;
				fullHp *= 1.5f;
				currHp *= 1.5f;
				break;
			case CharacterType.TaekwonGirlYellow:
				characterPower *= 1.5f;
				break;
			case CharacterType.TaekwonBoyRed:
				characterPower *= 2.0f;
				fullHp *= 1.3f;
				currHp *= 1.3f;
				break;
			case CharacterType.AngrySalarymanBlack:
				characterPower *= 2.0f;
				fullHp *= 2.0f;
				currHp *= 2.0f;
				break;
			case CharacterType.KungfuGirlGreen:
				// The Green variant's bonus grows by 0.1 per ClearCrazyCount, applied on top of
				// the doubling, so a count of 3 gives 2.0 * 1.3 = 2.6 times base power and HP.
				float multi = 1 + PlayerData.ClearCrazyCount * 0.1f;
				characterPower *= 2.0f * multi;
				fullHp *= 2.0f * multi;
				currHp *= 2.0f * multi;
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 자신의 턴이 올 때
	/// </summary>
	public void OnMyTurn()
	{
		turnPoint.Play("Idle");
		animator.Play("Idle");

		bullet = Instantiate(ShootingGameManager.instance.prefabNormalBullet, bulletPos, Quaternion.identity).GetComponent<BulletBlock>();
		bullet.Init(this);
	}

	/// <summary>
	/// 적 AI의 턴이 올 때
	/// </summary>
	public void OnAITurn()
	{
		turnPoint.Play("Idle");
		animator.Play("Idle");

		bullet = Instantiate(ShootingGameManager.instance.prefabNormalBullet, bulletPos, Quaternion.identity).GetComponent<BulletBlock>();
		bullet.Init(this);
	}

	/// <summary>
	/// 캐릭터의 파워를 가져옵니다.
	/// </summary>
	/// <returns></returns>
	public float GetCharacterPower()
	{
		return characterPower;
	}

	/// <summary>
	/// 아이템을 사용합니다.
	/// </summary>
	public void UseItem(ItemType itemType)
	{
		// The normal block made at turn start is destroyed first; after this, Heal leaves bullet
		// pointing at the destroyed block because it assigns no new one.
		Destroy(bullet.gameObject);
		switch (itemType)
		{
			case ItemType.Boom:
				bullet = Instantiate(ShootingGameManager.instance.prefabItemBullets[(int)itemType], bulletPos, Quaternion.identity).GetComponent<BoomBlock>();
				bullet.Init(this);
				SoundManager.instance.Play_UseItem();
				break;
			case ItemType.Double:
				bullet = Instantiate(ShootingGameManager.instance.prefabItemBullets[(int)itemType], bulletPos, Quaternion.identity).GetComponent<DoubleBlock>();
				bullet.Init(this);
				SoundManager.instance.Play_UseItem();
				break;
			case ItemType.Heal:
				Instantiate(ShootingGameManager.instance.prefabItemBullets[(int)itemType], bulletPos, Quaternion.identity);
				animator.Play("Hug");
				StartCoroutine(HealingRoutine());
				// Heal ends the turn through HealingRoutine rather than a shot, so input is
				// stopped here to prevent a shot during the 2 second wait.
				ShootingGameManager.instance.StopInputRoutine();
				SoundManager.instance.Play_Healing();
				break;
			case ItemType.Pierce:
				bullet = Instantiate(ShootingGameManager.instance.prefabItemBullets[(int)itemType], bulletPos, Quaternion.identity).GetComponent<PierceBlock>();
				bullet.Init(this);
				SoundManager.instance.Play_UseItem();
				break;
			case ItemType.Power:

				Vector3 v_ = bulletPos;
				// The Power block spawns 0.25 units above the normal spawn point.
				v_.y += 0.25f;
				bullet = Instantiate(ShootingGameManager.instance.prefabItemBullets[(int)itemType], v_, Quaternion.identity).GetComponent<PowerBlock>();
				bullet.Init(this);
				SoundManager.instance.Play_UseItem();
				break;
			default:
				Debug.LogError("Something wrong");
				break;
		}
	}

	/// <summary>
	/// 캐릭터의 체력을 회복합니다.
	/// </summary>
	/// <returns></returns>
	IEnumerator HealingRoutine()
	{
		yield return new WaitForSeconds(2);
		// Heals 40% of full HP, capped at full; with fullHp 5.5 and currHp 4, the 2.2 restored is
		// clipped to 5.5.
		currHp += fullHp * 0.4f;
		if (currHp > fullHp)
		{
			currHp = fullHp;
		}
		RefreshHpBar();

		turnPoint.Play("Disable");
		animator.Play("Idle");
		ShootingGameManager.instance.NextTurn();
		yield break;
	}

	/// <summary>
	/// 블록을 쏩니다.
	/// </summary>
	/// <param name="direction"></param>
	public void Shoot(Vector3 direction)
	{
		recentShootDirection = direction;
		// A pending IdleTimerRoutine from an earlier hit would otherwise play Idle over the attack
		// animation.
		if (idleTimerRoutine != null)
		{
			StopCoroutine(idleTimerRoutine);
		}
		ShootingGameManager.instance.CharacterShoot();
		StartCoroutine(ShootingRoutine(direction));
	}

	/// <summary>
	/// 블록 충돌을 유도하는 코루틴
	/// </summary>
	/// <param name="direction"></param>
	/// <returns></returns>
	IEnumerator ShootingRoutine(Vector3 direction)
	{
		//카메라 확대 
		CameraAction.instance.Action(bulletPos);

		yield return new WaitForSeconds(0.4f);

		animator.Play("Attack", 0, 0.0f);

		SoundManager.instance.PlayAttack(characterType);
		yield return new WaitForSeconds(0.1f);
		hitEffect.transform.position = bulletPos;
		hitEffect.SetActive(true);

		SoundManager.instance.PlayPunch();
		bullet.Shoot(direction);

		// The hit effect stays visible for one second after the punch, about 1.5 seconds after
		// Shoot in total.
		yield return new WaitForSeconds(1.0f);
		hitEffect.SetActive(false);
		yield break;
	}


	/// <summary>
	/// 캐릭터가 블록에 맞았을 때 호출됩니다. (체력 감소)
	/// </summary>
	public void OnHitByBlock(float damage)
	{
		//블록에 맞으면 체력이 깎입니다. 피격 사운드 재생
		SoundManager.instance.PlayOuch(characterType);
		currHp -= damage;
		RefreshHpBar();

		// The Die clip plays on every hit; if HP remains, IdleTimerRoutine returns the character
		// to Idle 1.5 seconds later.
		animator.Play("Die");
		//만약 체력이 0보다 낮으면
		if (currHp <= 0)
		{
			// A defeated character hands the win to the opposite side.
			if (this.turnType == TurnType.LeftCharacter)
			{
				ShootingGameManager.instance.EndGame(TurnType.RightCharacter);
			}
			else
			{
				ShootingGameManager.instance.EndGame(TurnType.LeftCharacter);
			}
		}
		else
		{
			idleTimerRoutine = StartCoroutine(IdleTimerRoutine(1.5f));
		}
	}

	IEnumerator IdleTimerRoutine(float timer)
	{
		yield return new WaitForSeconds(timer);
		animator.Play("Idle");
		yield break;
	}

	/// <summary>
	/// 자신의 히트 타입을 반환합니다.
	/// </summary>
	/// <returns></returns>
	public HittableType GetHittableType()
	{
		return HittableType.Character;
	}

	/// <summary>
	/// 자신의 인스턴스 ID를 반환합니다.
	/// </summary>
	/// <returns></returns>
	public int GetGameObjectInstanceID()
	{
		return gameObject.GetInstanceID();
	}

	bool isBlockDestroyRoutineAlive = false;

	/// <summary>
	/// 자신의 블록이 파괴됐을 때
	/// </summary>
	public void OnMyBlockDestroy(BulletBlock nextBlock, float timeDelay)
	{
		turnPoint.Play("Disable");

		// Only one destroy routine runs at a time; calls that arrive while it waits are dropped
		// apart from hiding the turn arrow.
		if (isBlockDestroyRoutineAlive == false)
		{
			StartCoroutine(MyBlockDestroyRoutine(nextBlock, timeDelay));
		}
	}

	/// <summary>
	/// 자신의 블록이 파괴됐을 때 일어나는 코루틴
	/// </summary>
	/// <param name="nextBlock"></param>
	/// <param name="timeDelay"></param>
	/// <returns></returns>
	IEnumerator MyBlockDestroyRoutine(BulletBlock nextBlock, float timeDelay)
	{
		isBlockDestroyRoutineAlive = true;
		yield return new WaitForSeconds(timeDelay);
		// A null nextBlock ends the turn; otherwise the follow-up block is fired in the direction
		// of the last shot.
		if (nextBlock == null)
		{
			ShootingGameManager.instance.NextTurn();
		}
		else
		{
			if (ShootingGameManager.instance.IsGameOver() == true)
			{
				// Returning here leaves isBlockDestroyRoutineAlive true, so later block destroys
				// start no new routine.
				yield break;
			}

			bullet = nextBlock;
			// Shoot starts a new ShootingRoutine for the follow-up block, including the camera
			// move and 0.5 second wind-up.
			Shoot(recentShootDirection);
		}
		isBlockDestroyRoutineAlive = false;
		yield break;
	}

	/// <summary>
	/// 체력바를 새로고침합니다.
	/// </summary>
	void RefreshHpBar()
	{
		// Fill ranges from 0 to 1 while HP is non-negative; a lethal hit can drive currHp below
		// zero.
		hpBar.fillAmount = currHp / fullHp;
	}

	bool isRage = false;
	/// <summary>
	/// 광폭화 상태인지 판별합니다.
	/// </summary>
	/// <returns></returns>
	public bool IsRage()
	{
		return isRage;
	}

	/// <summary>
	/// 광폭 모드상태를 설정합니다.
	/// </summary>
	public void RageMode()
	{
		isRage = true;
		// Each call compounds another 1.5x onto power, so calling it twice gives 2.25x.
		characterPower *= 1.5f;
	}


	/// <summary>
	/// 게임 승리 메시지를 가져옵니다.
	/// </summary>
	public string GetCharacterWinMsg()
	{
		// Indexed by character and language, so both enums must match the table's dimensions.
		return LanguageManager.winMessage[(int)characterType, (int)PlayerData.Language];
	}

	/// <summary>
	/// 게임 패배 메시지를 가져옵니다.
	/// </summary>
	public string GetCharacterLoseMsg()
	{
		return LanguageManager.loseMessage[(int)characterType, (int)PlayerData.Language];
	}

}
