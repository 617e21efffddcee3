/*
 * Animated XP bar for the hat screen. Each level spans 100 XP: Level 3 covers 200 to 300. Each
 * frame the slider eases toward the saved XP's position in that span; once it is nearly full and
 * XP has reached the goal, a particle is spawned, Level goes up, the span moves on, and hat
 * buttons are unlocked two per level.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour {
	public UISlider xpBar;
	public UILabel labelLevel;
	public UILabel labelGoal;
	public UILabel labelCurrentXP;
	public GameObject particleLauncher;
	public GameObject xpParticle;
	public HatButton hb001;
	public HatButton hb002;
	public HatButton hb003;
	public HatButton hb004;
	public HatButton hb005;
	public HatButton hb006;
	public HatButton hb007;
	public HatButton hb008;
	private int nextLevelXP = 100;
	private int previousLevelXP;
	private bool startAnimation;
	private float timer;
	public float duration = 4f;
	
	// Use this for initialization
	void Start () 
	{
		SetXPRange();
		UpdateLabels();
		UnlockHats();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// When XP reads 0, the span is forced to 0..100 whatever Level holds.
		if (PlayerData.Instance.XP == 0) {
			previousLevelXP = 0;
			nextLevelXP = 100;
		}
		
		// Timer is the interpolation factor; Mathf.Lerp clamps it to 0..1, so after duration
		// seconds (4 by default) the slider sits on its target.
		xpBar.sliderValue = Mathf.Lerp(xpBar.sliderValue, 
									   GarreLio.MathHelper.SELREVEXMathHelper.Scale(PlayerData.Instance.XP, previousLevelXP, nextLevelXP, 0f, 1f),
									   timer);
		UpdateLabels();
		
		
		// Timer is never capped, only reset on level-up.
		timer += Time.deltaTime / duration;
		
		// Level-up needs both a nearly full slider and real XP at the goal. Example: 250 XP at
		// Level 2 (100..200) levels up, then the bar refills from 0 toward the 200..300 span.
		if (xpBar.sliderValue >= 0.98f  && PlayerData.Instance.XP >= nextLevelXP) {
			// ok, we filled the bar, so start the self moving particle emitter
			Instantiate(xpParticle, particleLauncher.transform.position, Quaternion.identity);
			UpdateLevel();
			timer = 0;
		}
	}

	private void AddXP(int amount) {
		PlayerData.Instance.XP += amount;	
	}
	
	private void UpdateLabels() {
		this.labelGoal.text = nextLevelXP.ToString ();
		this.labelLevel.text = "Level " + PlayerData.Instance.Level.ToString ();
		this.labelCurrentXP.text = PlayerData.Instance.XP.ToString();
	}
	
	private void SetXPRange() {
		// Example: Level 1 gives 0..100, Level 4 gives 300..400.
		nextLevelXP = PlayerData.Instance.Level * 100;
		previousLevelXP = (PlayerData.Instance.Level - 1) * 100;
		// The slider restarts empty after every range change.
		xpBar.sliderValue = 0;
	}
	
	private void UpdateLevel(){
		PlayerData.Instance.Level++;
		SetXPRange();
		UnlockHats();
	}
	
	/// <summary>
	/// Everything is hidden first so the result depends only on the current Level.
	/// </summary>
	private void UnlockHats(){
		hb001.gameObject.SetActiveRecursively(false);
		hb002.gameObject.SetActiveRecursively(false);
		hb003.gameObject.SetActiveRecursively(false);
		hb004.gameObject.SetActiveRecursively(false);
		hb005.gameObject.SetActiveRecursively(false);
		hb006.gameObject.SetActiveRecursively(false);
		hb007.gameObject.SetActiveRecursively(false);
		hb008.gameObject.SetActiveRecursively(false);
		
		// Example: Level 2 shows hb001 to hb004; any level from 4 up shows all eight.
		for (int i = 1; i <= PlayerData.Instance.Level; i++) {
			switch (i) {
			case 1:
				hb001.gameObject.SetActiveRecursively(true);
				hb002.gameObject.SetActiveRecursively(true);
				break;
			case 2:
				hb003.gameObject.SetActiveRecursively(true);
				hb004.gameObject.SetActiveRecursively(true);
				break;
			case 3:
				hb005.gameObject.SetActiveRecursively(true);
				hb006.gameObject.SetActiveRecursively(true);
				break;
			case 4:
				hb007.gameObject.SetActiveRecursively(true);
				hb008.gameObject.SetActiveRecursively(true);
				break;
			default:
				break;
			}
		}
	}
}
