/*
 * Spawns enemy prefabs at up to three tagged spawn points and picks the enemy type from the kill
 * count held by the ScoreManagerScript that Start finds. FixedUpdate gates spawning: two seconds
 * after the first unpaused physics step it starts rolling a random number against rate on each
 * step, and it calls SpawnEnemies on a match. SpawnEnemies walks four kill-count tiers. In the
 * first three tiers it picks a spawn point and one of two enemies at random and passes the shared
 * damageRed to the new enemy's EnemyController. The last tier spawns a troll and sets the kill
 * count back to zero, so the tiers repeat. enemySpawnRoutine is a separate coroutine that draws
 * from five enemy types and then waits rate seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawnScript : MonoBehaviour {

    public int threshold = 10;          // time threshold lower value means more enemies
    /// <summary>
    /// Drives two things: the per-step spawn roll in FixedUpdate, where it is the exclusive upper
    /// bound of the draw, and the wait in seconds at the end of enemySpawnRoutine.
    /// </summary>
    public int rate = 5;                // than higher the value  the less enemies spawned at the game time
    public int thresholdDelta = 10;     // the larger thresholdDelta is the more increasing the difficulty over time
    public int rateDelta = 1;           // the lower the rateDelta is the more increased the difficulty over time
    /// <summary>
    /// Nothing in this class changes it, so every enemy spawned in the first three tiers of
    /// SpawnEnemies gets the same value. Troll spawns and enemySpawnRoutine spawns never receive
    /// it.
    /// </summary>
    private float damageRed = 1;        // scales the spell damage that enemies take
    /// <summary>
    /// Starts true and is cleared only by DelaySpawn. Nothing sets it back to true, so once
    /// spawning is unlocked it stays unlocked for the life of this component.
    /// </summary>
    private bool delaySpawn = true;     // avoid enemies to spawn right at the game start


    /// <summary>
    /// Prefabs assigned in the inspector. Each one must carry an EnemyController, and the goblin,
    /// golem and troll prefabs also need an Animation component, because the spawn code calls
    /// GetComponent on them and uses the result without checking.
    /// </summary>
    public GameObject earthbandTroll;
    public GameObject goblin;
    public GameObject skeletonSword;
    public GameObject spider;
    public GameObject cyclop;
    public GameObject golem;

    /// <summary>
    /// Each field holds only the most recently spawned object of its kind and is overwritten on the
    /// next spawn. The code uses them only right after Instantiate, to play a clip or set
    /// damageReduction.
    /// </summary>
    private GameObject earthbandTrollInstance;
    private GameObject goblinInstance;
    private GameObject golemInstance;
    private GameObject skeletonInstance;
    private GameObject spiderInstance;
    private GameObject cyclopInstance;

    /// <summary>
    /// Read and written by SpawnEnemies. The troll tier writes enemiesKilled back to zero, so this
    /// class shares that counter with whatever code increments it.
    /// </summary>
    private ScoreManagerScript scoreManager;

    /// <summary>
    /// Holds the enemy roll for the current SpawnEnemies call. enemySpawnRoutine declares its own
    /// local with the same name, so it never reads or writes this field.
    /// </summary>
    private int enemy;

    void Start () 
    {
        // FindWithTag returns null when no object carries the "Score" tag, and then this line
        // throws. Unity runs Start before the first FixedUpdate, so scoreManager is set before
        // SpawnEnemies can use it.
        scoreManager = GameObject.FindWithTag("Score").GetComponent<ScoreManagerScript>();
    }
	
	void Update () {



    }

    /// <summary>
    /// Runs at the fixed physics rate, so spawn frequency depends on the fixed timestep as well as
    /// on rate: the chance applies once per physics step, not once per second.
    /// </summary>
    void FixedUpdate ()
    {       

        //make sure that at game start player is not hit right back by enemies
        if(!GameController.pauseGame)
        {
            // A new two-second Invoke is queued on every unpaused step. The first one to fire
            // clears delaySpawn, and the later ones clear it again with no further effect. While
            // the game stays paused nothing is queued, and spawning stays locked.
            Invoke("DelaySpawn", 2f); 
        }

		//only spawn enemies in a certain time frame
        if(!delaySpawn && Random.Range(1, rate) == rate / 2)
        {
            // Random.Range with ints excludes its upper bound, so the roll is 1 to rate-1 and is
            // compared with rate/2 (integer division). With rate 5 the draw is 1 to 4 and must
            // equal 2, a 1 in 4 chance per step. With rate 3 the draw is 1 or 2 against 1, a 1 in
            // 2 chance. With rate 2 it is always 1 against 1, so an enemy spawns every step.
            SpawnEnemies();
        }



	}

    //spawn enemies based on how many alreay been killed as long as game is not over yet
    void SpawnEnemies()
    {

        // The tiers are checked from lowest to highest kill count. A zero or negative count also
        // lands in this first tier.
        if(scoreManager.enemiesKilled <= 5)
        {

            // The integer range excludes 3, so this yields only 1 or 2. Those two values match the
            // two enemy cases in each spawn-point switch below.
            enemy = Random.Range(1, 3);                                     // select goblin or skeleton
            // Yields 1, 2 or 3, one per tagged spawn point. The other tiers use the same mapping.
            int spawnPoint = Random.Range(1,4);

            switch ( spawnPoint )
            {
                case 1:                                                         // if spawn point is 1
                        // If no object carries this tag, the whole spawn is skipped for this call
                        // and nothing retries it. The tag is looked up a second time below when
                        // the position is needed.
                        if(GameObject.FindWithTag("EnemySpawnPoint") != null)
                        {
                            switch ( enemy )                                    // spawn a random enemy at that spawn point
                            {
                                case 1:
                                        // Every spawn in this class uses the spawn point's
                                        // position and the same fixed rotation of -90 degrees
                                        // about the vertical axis, whatever the spawn point's own
                                        // orientation.
                                        goblinInstance = (GameObject) Instantiate(goblin, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                        // Animation.Play looks clips up by name, so the goblin
                                        // prefab needs a clip named exactly "run".
                                        goblinInstance.GetComponent<Animation>().Play("run");
                                        // Set right after Instantiate, so the enemy holds this
                                        // value from its first frame.
                                        goblinInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                        break;
                                case 2:
                                        // Unlike the goblin, no clip is started here.
                                        // SkeletonScript plays the skeleton's run animation itself
                                        // in its FixedUpdate.
                                        skeletonInstance = (GameObject) Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                        skeletonInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                        break;
                                default:
                                    break;
                            }


                        }
                        break;

                case 2: 
                    if(GameObject.FindWithTag("EnemySpawnPoint2") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                goblinInstance = (GameObject) Instantiate(goblin, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                goblinInstance.GetComponent<Animation>().Play("run");
                                goblinInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            case 2:
                                skeletonInstance = (GameObject) Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                skeletonInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                case 3: 
                    if(GameObject.FindWithTag("EnemySpawnPoint3") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                goblinInstance = (GameObject) Instantiate(goblin, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                goblinInstance.GetComponent<Animation>().Play("run");
                                goblinInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            case 2:
                                skeletonInstance = (GameObject) Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                skeletonInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                default:
                    break;
                    
            }

        }
        else if(scoreManager.enemiesKilled > 5 && scoreManager.enemiesKilled <= 10)
        {

            // Draws 1 or 2: spider or skeleton.
            enemy = Random.Range(1, 3);
            // Same spawn-point mapping as the first tier. Here enemy 1 is a spider and enemy 2 is
            // a skeleton.
            int spawnPoint = Random.Range(1,4);

            switch ( spawnPoint )
            {
                case 1:
                    if(GameObject.FindWithTag("EnemySpawnPoint") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                // No clip is started for the spider on this line, only the damage
                                // value is set.
                                spiderInstance = (GameObject) Instantiate(spider, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                spiderInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            case 2:
                                skeletonInstance = (GameObject) Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                skeletonInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                case 2: 
                    if(GameObject.FindWithTag("EnemySpawnPoint2") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                spiderInstance = (GameObject) Instantiate(spider, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                spiderInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            case 2:
                                skeletonInstance = (GameObject) Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                skeletonInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                case 3: 
                    if(GameObject.FindWithTag("EnemySpawnPoint3") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                spiderInstance = (GameObject) Instantiate(spider, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                spiderInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            case 2:
                                skeletonInstance = (GameObject) Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                skeletonInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                default:
                    break;
            }   


        }
        else if(scoreManager.enemiesKilled > 10 && scoreManager.enemiesKilled <= 20)
        {

            // Draws 1 or 2: golem or cyclops.
            enemy = Random.Range(1, 3);
            // Same spawn-point mapping again. Here enemy 1 is a golem and enemy 2 is a cyclops.
            int spawnPoint = Random.Range(1,4);

            switch ( spawnPoint )
            {
                case 1:
                    if(GameObject.FindWithTag("EnemySpawnPoint") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                golemInstance = (GameObject) Instantiate(golem, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                // The golem prefab needs an Animation component with a clip named
                                // "run", or this line throws.
                                golemInstance.GetComponent<Animation>().Play("run");
                                golemInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            case 2:
                                // As with the skeleton and the spider, no animation is started
                                // here for the cyclops.
                                cyclopInstance = (GameObject) Instantiate(cyclop, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                cyclopInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                case 2: 
                    if(GameObject.FindWithTag("EnemySpawnPoint2") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                golemInstance = (GameObject) Instantiate(golem, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                golemInstance.GetComponent<Animation>().Play("run");
                                golemInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            case 2:
                                cyclopInstance = (GameObject) Instantiate(cyclop, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                cyclopInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                case 3: 
                    if(GameObject.FindWithTag("EnemySpawnPoint3") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                golemInstance = (GameObject) Instantiate(golem, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                golemInstance.GetComponent<Animation>().Play("run");
                                golemInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            case 2:
                                cyclopInstance = (GameObject) Instantiate(cyclop, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                cyclopInstance.GetComponent<EnemyController>().damageReduction = damageRed;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                default:
                    break;
            }


        }

        else if(scoreManager.enemiesKilled > 20)
        {

            // Only the spawn point is rolled here, because this tier always spawns the troll.
            int spawnPoint = Random.Range(1,4);

            switch ( spawnPoint )
            {
                case 1:
                    if(GameObject.FindWithTag("EnemySpawnPoint") != null) //spawn the earthbandTroll
                    {
                        // The troll does not get damageRed, unlike the enemies in the other three
                        // tiers.
                        earthbandTrollInstance = (GameObject) Instantiate(earthbandTroll, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                        // This clip name is capitalised, unlike the "run" clips used elsewhere.
                        // Animation.Play matches names exactly, so the troll prefab needs a clip
                        // called "Run".
                        earthbandTrollInstance.GetComponent<Animation>().Play("Run");
                        // Setting the count to zero sends the next spawns back to the first tier
                        // and restarts the progression. It happens only when the chosen spawn
                        // point exists, so a missing point leaves the count above 20 and a later
                        // call tries again.
                        scoreManager.enemiesKilled = 0;
                    }
                    break;

                case 2: 
                    if(GameObject.FindWithTag("EnemySpawnPoint2") != null) //spawn the earthbandTroll
                    {
                        earthbandTrollInstance = (GameObject) Instantiate(earthbandTroll, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                        earthbandTrollInstance.GetComponent<Animation>().Play("Run");
                        scoreManager.enemiesKilled = 0;
                    }
                    break;

                case 3: 
                    if(GameObject.FindWithTag("EnemySpawnPoint3") != null) //spawn the earthbandTroll
                    {
						earthbandTrollInstance = (GameObject) Instantiate(earthbandTroll, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                        earthbandTrollInstance.GetComponent<Animation>().Play("Run");
                        scoreManager.enemiesKilled = 0;
                    }
                    break;

                default:
                    break;
            }

        } 

    }

 
	


    //save the enemy script
    IEnumerator enemySpawnRoutine()
    {
        
        // Has to be started with StartCoroutine to run. Each run performs one spawn attempt, then
        // waits rate seconds and ends. It does not loop, so the wait adds no delay between spawns
        // unless the caller waits for the coroutine before starting the next one.
        int spawnPointNumber = Random.Range(1,4);          //select one of the three spawn points
        // The exclusive upper bound gives 1 to 5. The cases map these to goblin, skeleton, spider,
        // cyclops and golem, each with equal chance and no dependence on the kill count.
        int enemy = Random.Range(1,6);                     //select a random enemy

        switch ( spawnPointNumber )
        {
            case 1:     //spawn point1
                        if(GameObject.FindWithTag("EnemySpawnPoint") != null)
                        {
                            switch ( enemy )
                            {
                                case 1:
                                        // Spawns from this routine never set damageReduction, so
                                        // those enemies keep whatever value their prefab's
                                        // EnemyController starts with.
                                        goblinInstance = (GameObject) Instantiate(goblin, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                        goblinInstance.GetComponent<Animation>().Play("run");
                                        break;

                                case 2:
                                        // The result is not stored for skeletons, spiders or
                                        // cyclopes. Only goblins and golems are kept, because only
                                        // they need a clip started here.
                                        Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                        break;

                                case 3: 
                                        Instantiate(spider, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                        break;

                                case 4:
                                        Instantiate(cyclop, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                        break;

                                case 5:
                                        golemInstance = (GameObject) Instantiate(golem, GameObject.FindWithTag("EnemySpawnPoint").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                        golemInstance.GetComponent<Animation>().Play("run");
                                        break;
                            }
                        }
                        break;


            //spawn point2
            case 2: 
                    if(GameObject.FindWithTag("EnemySpawnPoint2") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                    goblinInstance = (GameObject) Instantiate(goblin, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    goblinInstance.GetComponent<Animation>().Play("run");
                                    break;

                            case 2:
                                    Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    break;

                            case 3: 
                                    Instantiate(spider, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    break;

                            case 4:
                                    Instantiate(cyclop, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    break;

                            case 5:
                                    golemInstance = (GameObject) Instantiate(golem, GameObject.FindWithTag("EnemySpawnPoint2").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    golemInstance.GetComponent<Animation>().Play("run");
                                    break;
                        }
                    }
                    break;



            //spawn point 3
            case 3: 
                    if(GameObject.FindWithTag("EnemySpawnPoint3") != null)
                    {
                        switch ( enemy )
                        {
                            case 1:
                                    goblinInstance = (GameObject) Instantiate(goblin, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    goblinInstance.GetComponent<Animation>().Play("run");
                                    break;

                            case 2:
                                    Instantiate(skeletonSword, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    break;

                            case 3: 
                                    Instantiate(spider, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    break;

                            case 4:
                                    Instantiate(cyclop, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    break;

                            case 5:
                                    golemInstance = (GameObject) Instantiate(golem, GameObject.FindWithTag("EnemySpawnPoint3").transform.position, Quaternion.Euler(0f, -90f, 0f));
                                    golemInstance.GetComponent<Animation>().Play("run");
                                    break;
                        }
                    }
                    break;

        }

        // rate is an int and converts to float seconds, so rate 5 means a five-second wait after
        // the spawn.
        yield return new WaitForSeconds(rate);
    }


    /// <summary>
    /// Called by name through Invoke from FixedUpdate. Renaming it breaks that string lookup
    /// without a compile error.
    /// </summary>
    private void DelaySpawn()
    {
        delaySpawn = false;
    }




}
