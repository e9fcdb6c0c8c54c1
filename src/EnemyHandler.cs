/*
 * Drives one enemy. On Start it gets 100 health and picks a near or far band at random. It then
 * claims the first free slot in that band's shared availability dictionary, scales itself for the
 * level's environment and, after a short random delay, starts shooting. Each frame it turns toward
 * lookTarget; while Firing, it takes its damage factor off the player's health each time the
 * firing timer toggles. Player shots arrive as the static Firing_Event, and only the enemy whose
 * body or head the ray strikes reacts. Death frees the slot, broadcasts the kill and destroys the
 * enemy and its timer after two seconds.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class EnemyHandler : MonoBehaviour {

    Ray ray;
   
    RaycastHit hit;

    public enum EnemyPositionType{
	    Near,
	    Far
    }

    public ParticleEmitter bloodSplatterPrefab;

    public Transform lookTarget;

    public GameObject muzzle;
    public GameObject bullet;

    public Transform muzzlePosition;

    public GameObject healthBar;

    private GameObject spawner;
    public GameObject prefab_timer;

    /// <summary>
    /// Set just before DieEnemy and checked in Update, HandleFiring_Event and the air strike
    /// handler, so a dead enemy neither shoots nor takes further hits.
    /// </summary>
    private bool isDead = false;

    /// <summary>
    /// Starting health, copied in Start; body-shot damage is a percentage of this value, not of the
    /// health that remains.
    /// </summary>
    private float totalEnemyHealth;
   
    public GameObject head;

    public GameObject headshotAnimation;

    /// <summary>
    /// Chosen at random in Start; it decides which slot band and which scale the enemy gets.
    /// </summary>
    [HideInInspector]
    public EnemyPositionType positionType;

    /// <summary>
    /// Slot transforms of the chosen band; index i here matches key i in the shared availability
    /// dictionary.
    /// </summary>
    Transform[] positions;

    public Enemy enemy;

    private int rand;

    /// <summary>
    /// After Start this refers to the manager's own dictionary, not a copy, so marking an entry
    /// here marks it for every enemy.
    /// </summary>
    Dictionary<int, bool> positionsAvailibilityDictionary = new Dictionary<int,bool>();

    List<int> availablePositionsIndexesList = new List<int>();

    /// <summary>
    /// Slot this enemy holds; DieEnemy sets its entry back to true.
    /// </summary>
    private int currentPositionIndex;

    /// <summary>
    /// Timer on a separate object made from prefab_timer, created in Start with FiringInterval as
    /// its duration.
    /// </summary>
    private Timer firingTimer;

    // Use this for initialization
    void Start () {

		// Default stats: FiringInterval 0.8 goes to the firing timer, and DamageFactor 1 is taken
		// from the player's health for each shot.
		enemy = new Enemy () {
            Health = 100,

            FiringInterval = 0.8f,

			DamageFactor = 1,
			State = EnemyState.Idel
		};

	    MainGame.Instance.Game.enemyDamageFactor = enemy.DamageFactor;
	    firingTimer = CreateTimer(enemy.FiringInterval);
        StartCoroutine(StartTimer());
		totalEnemyHealth = enemy.Health;

		// Random.Range with ints excludes the upper bound, so 0..999 holds 500 even and 500 odd
		// values, an even split between Far and Near.
		int rand = Random.Range (0, 1000);

		if (rand % 2 == 0) {
			positionType = EnemyPositionType.Far;
		} else {
			positionType = EnemyPositionType.Near;
		}
        if (positionType == EnemyPositionType.Near)
        {
            positions = GameObject.Find("EnemiesRandomPositions").GetComponent<EnemyRandomPositionsManager>().nearPositions;
        }
        else
        {
            positions = GameObject.Find("EnemiesRandomPositions").GetComponent<EnemyRandomPositionsManager>().farPositions;
        }
		// Marks the shared entry at currentPositionIndex, still 0 here, as taken and binds the
		// dictionary reference the loop below reads.
		GetAvailablePositions();
        // Takes the lowest free index. With slots 0 and 1 taken and 2 free, the enemy moves to
        // positions[2] and marks it taken; if none is free, it stays where it was instantiated.
        for (int index = 0; index < positionsAvailibilityDictionary.Count; index++)
        {
            if (positionsAvailibilityDictionary[index])
            {
                currentPositionIndex = index;
                transform.position = positions[index].position;
                positionsAvailibilityDictionary[index] = false;
                break;

            }
        }
        // Reads positionType, so it must follow the band choice.
        SetEnemyScale();

           
	}

    void HandleAirStrikeButtonClicked_Event()
    {
        // An enemy already dead ignores the air strike, as it ignores shots.
        if (isDead)
        {
            return;
        }
        enemy.Health = 0;
        isDead = true;
        DieEnemy();
    }

    IEnumerator StartTimer()
    {
        // A random 0.1 to 0.3 second delay keeps enemies spawned in the same frame from all
        // starting to fire together.
        float randomDelay = UnityEngine.Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(randomDelay);
        firingTimer.StartTimer();
        // Update deals damage only in the Firing state, so no shot lands before this line.
        enemy.State = EnemyState.Firing;
        animation.CrossFade("Fire_standing");
        GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().EnemyFiringStarted();
    }

    void Awake()
    {
        // Set in Awake, which runs before OnEnable subscribes, so the ray origin is ready before
        // any Firing_Event reaches this enemy.
        spawner = GameObject.Find("Spawner");
    }

    void OnEnable()
    {
        // The events are static, so a handler left subscribed would stay in the invocation list
        // after the enemy is disabled or destroyed; OnDisable removes both.
        EventBroadcaster.Firing_Event += HandleFiring_Event;
        EventBroadcaster.AirStrikeButtonClicked_Event += HandleAirStrikeButtonClicked_Event;
    }

    void OnDisable()
    {
        EventBroadcaster.Firing_Event -= HandleFiring_Event;
        EventBroadcaster.AirStrikeButtonClicked_Event -= HandleAirStrikeButtonClicked_Event;
    }
	
	// Update is called once per frame
	void Update () {

        // Runs every frame before the firing check, whether the enemy is alive or dead.
        LookAtTarget();
        if (enemy.State == EnemyState.Firing && !isDead)
        {
            // When the toggle returns true the enemy fires once: a muzzle flash, then a hit on the
            // player; no ray is cast, so every such shot connects.
            if(firingTimer.Toggle()){
                ShowMuzzle();
            
            // Health drops before the broadcast, so a listener reading health sees the value after
            // the hit.
            MainGame.Instance.Player.health -= enemy.DamageFactor;
            // GameController's handler ends the game once the player's health is 0 or less.
            GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().EnemyBulletHitPlayer();
            }
        }

    }
    /// <summary>
    /// Only delegates to UpdatePositionsDictionary.
    /// </summary>
    void GetAvailablePositions()
    {
        UpdatePositionsDictionary();


    }

    /// <summary>
    /// Looks the manager up by the object name EnemiesRandomPositions on each call; that object
    /// must exist in the scene.
    /// </summary>
    void UpdatePositionsDictionary()
    {
        if (positionType == EnemyPositionType.Near)
        {
            GameObject.Find("EnemiesRandomPositions").GetComponent<EnemyRandomPositionsManager>().nearPositionsDictionary[currentPositionIndex] = false;
            positionsAvailibilityDictionary = GameObject.Find("EnemiesRandomPositions").GetComponent<EnemyRandomPositionsManager>().nearPositionsDictionary;

        }else{
            GameObject.Find("EnemiesRandomPositions").GetComponent<EnemyRandomPositionsManager>().farPositionsDictionary[currentPositionIndex] = false;
           
            positionsAvailibilityDictionary = GameObject.Find("EnemiesRandomPositions").GetComponent<EnemyRandomPositionsManager>().farPositionsDictionary;

        }

    } 

    /// <summary>
    /// Returns the held slot to the band's pool so a later enemy can take it.
    /// </summary>
    void UpdatePositionsDictionary_OnDie()
    {
        if (positionType == EnemyPositionType.Near)
        {

            GameObject.Find("EnemiesRandomPositions").GetComponent<EnemyRandomPositionsManager>().nearPositionsDictionary[currentPositionIndex] = true;
        }
        else
        {
            GameObject.Find("EnemiesRandomPositions").GetComponent<EnemyRandomPositionsManager>().farPositionsDictionary[currentPositionIndex] = true;
        }
    }

    void ShowMuzzle(){
        // Spawns the muzzle effect at muzzlePosition with the enemy's rotation; the instance is
        // not destroyed here.
        Instantiate(muzzle, muzzlePosition.position, transform.rotation );

    }

    /// <summary>
    /// Every live enemy handles the same Firing_Event and casts the same ray. Physics.Raycast
    /// reports only the nearest collider, so at most one enemy reacts to each shot.
    /// </summary>
    void HandleFiring_Event()
    {
        
        if (!isDead) {

            if (Physics.Raycast (spawner.transform.position, spawner.transform.TransformDirection (Vector3.forward), out hit)) {            
                //if computer is hit
                if (hit.transform.gameObject == gameObject || hit.transform.gameObject == head) {
                    //emit blood splatter
                    if (!isDead) {
                        ParticleEmitter bloodSplatter = Instantiate (bloodSplatterPrefab, hit.point, gameObject.transform.rotation) as ParticleEmitter;
                        bloodSplatter.emit = true;
                        if (hit.transform.gameObject == head) {
                            PlayHeadshotAnimation ();
                            enemy.Health = 0;
                            // A headshot kills outright, whatever the gun's damage, and empties
                            // the bar at once.
                            healthBar.transform.localScale = Vector3.zero;
                            GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().HeadShot();
                        } else {
                            // Body shots remove the gun's Damage as a percent of starting health.
                            // With Damage 25, 100 - 100 * 0.25 leaves 75, so four hits kill.
                            enemy.Health = enemy.Health - (totalEnemyHealth * (MainGame.Instance.CurrentGun.Damage / 100f));

                            UpdateEnemyHealthBar ();
                        }
					
                        //if enemy health = 0 Die
                        if (enemy.Health <= 0) {
                            isDead = true;
                            DieEnemy ();
                        }
                            //if enemy not dead trigger animation state
                        else {
                            StartCoroutine (BulletHitReaction ());
                        }

                    }
				
                }
            }
        }
    }

   
    void LookAtTarget(){    
        
        Vector3 lookAtTarget_ = lookTarget.position;
        // Aims 2 world units below lookTarget; LookAt turns the whole transform, pitch included.
        lookAtTarget_ = new Vector3(lookAtTarget_.x, lookAtTarget_.y - 2f, lookAtTarget_.z);
        transform.LookAt(lookAtTarget_);

    }

    IEnumerator BulletHitReaction(){
        // Knock-back lasts 0.08 seconds of scaled time before the firing pose returns.
        animation.CrossFade("Knocked_backward");
        yield return new WaitForSeconds(0.08f);
        animation.CrossFade("Fire_standing");
    }

	public void DieEnemy(){    

        // The same even/odd toss as in Start picks one of two death animations.
        rand = Random.Range(0, 1000);
        if (rand%2 == 0)
        {
            animation.CrossFade("Die_knocked_backward");
        }
        else
        {
            animation.CrossFade("Daying_on_back");
        }

        UpdatePositionsDictionary_OnDie();
		//change player state to Die
        enemy.State = EnemyState.Death;
        // GameController counts this kill, may complete the level and may queue a replacement
        // enemy.
        GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().EnemyKilled();
		// The 2 second delay leaves time for the death animation before removal; the enemy's own
		// timer object goes with it.
		Destroy (gameObject,2f);
		Destroy (firingTimer.gameObject,2f);
	}

    void UpdateEnemyHealthBar()
    {
        // Shrinks the bar's x scale by the fraction a body shot takes from health. Damage 25
        // removes 0.25 per hit, so a bar that starts at width 1 empties on the fourth hit,
        // matching health. It is clamped to zero rather than going negative.
        float damageFactor = MainGame.Instance.CurrentGun.Damage / 100f;
        healthBar.transform.localScale += new Vector3(-damageFactor, 0f, 0f);
        if (healthBar.transform.localScale.x <= 0)
        {
            healthBar.transform.localScale = Vector3.zero;
        }
    }

    void PlayHeadshotAnimation()
    {
        headshotAnimation.SetActive(true);

        // iTween fades the enemy object toward alpha 0.
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "amount", 0));

    }

    /// <summary>
    /// Scale depends on band and level environment: a far enemy in Environment2 gets 0.92 and a
    /// near one in Environment1 gets 2. Any other environment leaves the prefab's scale.
    /// LevelsDictionary must hold currenLevel.
    /// </summary>
    void SetEnemyScale()
    {
        
        float far_forest = 1;
        float near_forest = 2;

        float far_snow = 0.92f;
        float near_snow = 1.6f;

        float far_city = 0.92f;
        float near_city = 1.4f;

        if(positionType == EnemyPositionType.Far && MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel].EnviromentType == LevelEnvironment.Environment1){
            transform.localScale = new Vector3(far_forest, far_forest, far_forest);        
        }else if (positionType == EnemyPositionType.Near && MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel].EnviromentType == LevelEnvironment.Environment1){
            transform.localScale = new Vector3(near_forest, near_forest, near_forest);
        }

        if(positionType == EnemyPositionType.Far && MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel].EnviromentType == LevelEnvironment.Environment2){
            transform.localScale = new Vector3(far_snow, far_snow, far_snow);        
        }else if (positionType == EnemyPositionType.Near && MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel].EnviromentType == LevelEnvironment.Environment2){
            transform.localScale = new Vector3(near_snow, near_snow, near_snow);
        }

        if(positionType == EnemyPositionType.Far && MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel].EnviromentType == LevelEnvironment.Environment3){
            transform.localScale = new Vector3(far_city, far_city, far_city);        
        }else if (positionType == EnemyPositionType.Near && MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel].EnviromentType == LevelEnvironment.Environment3){
            transform.localScale = new Vector3(near_city, near_city, near_city);
        }

      
    }

    private Timer CreateTimer(float delay_)
    {
        // The timer lives on its own object, which is why DieEnemy destroys firingTimer.gameObject
        // separately.
        GameObject timerObj = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        Timer timer_ = timerObj.GetComponent<Timer>();
        timer_.SetTimeDuration(delay_);
        return timer_;
    }


}
