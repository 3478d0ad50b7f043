/*
 * Runs the enemy waves: Update keeps a clock in DisplayTime, calls SpawnManager every
 * TimerPerSpawn seconds and checks difficulty every frame. Difficulty climbs from Easy to Medium
 * when DeathCount reaches MediumCount, and from Medium to Hard when DeathTank reaches HardCount;
 * MobHealth raises both counters on kills. Each spawn call rolls separately for the left and right
 * spawn points against PercentageCon. That threshold only falls, so spawns grow likelier over
 * time, and the difficulty picks which prefabs can appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameScriptManager : MonoBehaviour
{
    /* overall script that keeps track of time, % of enemy date, counting for towers */
    public float TimeCounter;

    public Transform spawnL;
    public Transform spawnR;

    public GameObject InfantryL;
    public GameObject InfantryR;

    public GameObject Tank;
    public GameObject Plane;

    public Text DisplayTime;

    public float TimerPerSpawn;
    float Timer1;
    public float PercentageCap; //max percentage value
    /// <summary>
    /// Starting spawn threshold, copied into PercentageCon at Start.
    /// </summary>
    public float PercentageCondition;
    public float PercentageCon; //actual % of a spawn
    public float enemyCounterSpawn; // number of enemies beyond the gate
    public float LSC;
    public float RSC;
    

    /* difficulty variables */
    public bool Easy = true;
    public bool Medium;
    public bool Hard;
    public Text DifficultyBoard;
    /// <summary>
    /// MobHealth raises this for every non-plane kill, and it resets to 0 at each difficulty step.
    /// </summary>
    public float DeathCount;
    /// <summary>
    /// MobHealth raises this for tank kills. It is not reset here, so tank kills made on Easy also
    /// count toward Hard.
    /// </summary>
    public float DeathTank;
    public float MediumCount;
    public float HardCount;
    /// <summary>
    /// Amount PercentageCon drops after each missed side roll.
    /// </summary>
    public float DeDuctedPercentage;
    public bool StopSpawn;

    /// <summary>
    /// One type roll serves both sides of a Medium or Hard spawn, so when both sides spawn they get
    /// the same prefab.
    /// </summary>
    int MobSpawnpercentage;
    // Start is called before the first frame update
    void Start()
    {
        PercentageCon = PercentageCondition;
    }

    // Update is called once per frame
    void Update()
    {
        TimeCounter += Time.deltaTime;

        // Timer1 restarts at 0, so leftover time is dropped and each gap lasts TimerPerSpawn plus
        // up to one frame.
        if (Timer1 >= TimerPerSpawn)
        {
            SpawnManager();
            Timer1 = 0;
        }
        else
        {
            Timer1 += Time.deltaTime;
        }

        DisplayTime.text = TimeCounter.ToString();

        DifficultyManager();
        
    }
    public void DifficultyManager()
    {
        if (DeathCount >= MediumCount)
        {
            if(Easy)
            {
                Medium = true;
                Easy = false;
                Hard = false;
                DeathCount = 0;
            }
           
        }
        // This check runs after the Easy check in the same call, so if DeathTank already meets
        // HardCount the game goes from Easy to Hard in one frame.
        if (DeathTank >= HardCount)
        {
            if(Medium)
            {
                Hard = true;
                Easy = false;
                Medium = false;
                DeathCount = 0;
            }
            
        }
        if (Easy)
        {
            DifficultyBoard.text = "Easy";
        }
        if (Medium)
        {
            DifficultyBoard.text = "Medium";
        }
        if (Hard)
        {
            DifficultyBoard.text = "Hard";
        }
    }
    public void SpawnManager()
    {
        // These are separate ifs, so every flag left true runs its own routine; only one flag
        // should be set.
        if (Easy)
        {
            EasySpawn();
        }
        if (Medium)
        {
            MediumSpawn();
        }
        if (Hard)
        {
            HardSpawn();
        }
    }
    public void EasySpawn()
    {
        
        // This uses the float overload of Random.Range, so rolls lie between 0 and PercentageCap
        // inclusive.
        LSC = Random.Range(0, PercentageCap);
        RSC = Random.Range(0, PercentageCap);
        
        if (LSC >= PercentageCon)
        {
            {
                
                Instantiate(InfantryL, spawnL.position, spawnL.rotation);
                
            }
        }
        else
        {
            // A left miss lowers the threshold before the right roll is checked. Example: cap 100,
            // PercentageCon 80, step 5: the left roll of 40 misses and PercentageCon becomes 75,
            // so a right roll of 78 spawns.
            PercentageCon -= DeDuctedPercentage;
        }
        if(LSC <= 20)
        {
            LSC = 20;
        }
        ///
        if (RSC >= PercentageCon)
        {
            {
                Instantiate(InfantryR, spawnR.position, spawnR.rotation);
                
            }
            

        }
        else
        {
            PercentageCon -= DeDuctedPercentage;
        }
         if(RSC <= 20)
        {
            RSC = 20;
        }
    }
    public void MediumSpawn()
    {
        LSC = Random.Range(0, PercentageCap);
        RSC = Random.Range(0, PercentageCap);
        
        // The integer overload gives 0 to 99, so 50 to 99 spawns infantry and 0 to 49 a tank, an
        // even split.
        MobSpawnpercentage = Random.Range(0, 100);

        if (LSC >= PercentageCon)
        {
            if(MobSpawnpercentage >= 50)
            {
                Instantiate(InfantryL, spawnL.position, spawnL.rotation);
            }
            if(MobSpawnpercentage < 50)
            {
                Instantiate(Tank, spawnL.position, spawnL.rotation);
            }
        }
        else
        {
            PercentageCon -= DeDuctedPercentage;
        }
        if (LSC <= 20)
        {
            LSC = 20;
        }
        ///
        if (RSC >= PercentageCon)
        {
            if(MobSpawnpercentage >= 50)
            {
                Instantiate(InfantryR, spawnR.position, spawnR.rotation);
            }
            if(MobSpawnpercentage < 50)
            {
                Instantiate(Tank, spawnR.position, spawnR.rotation);
            }

        }
        else
        {
            PercentageCon -= DeDuctedPercentage;
        }
        if (RSC <= 20)
        {
            RSC = 20;
        }
    }
    public void HardSpawn()
    {
       LSC = Random.Range(0, PercentageCap);
        RSC = Random.Range(0, PercentageCap);
        
       MobSpawnpercentage = Random.Range(0, 100);

        if (LSC >= PercentageCon)
        {
            // With the roll at 0 to 99, infantry takes 0 to 50 (51%), tanks 51 to 90 (40%) and
            // planes 91 to 99 (9%).
            if(MobSpawnpercentage >= 0 && MobSpawnpercentage <= 50)
            {
                Instantiate(InfantryL, spawnL.position, spawnL.rotation);
            }
            if(MobSpawnpercentage >= 51 && MobSpawnpercentage <= 90)
            {
                Instantiate(Tank, spawnL.position, spawnL.rotation);
            }
            if(MobSpawnpercentage >= 91 && MobSpawnpercentage <= 100)
            {
                Instantiate(Plane, spawnL.position, spawnL.rotation);
            }
        }
        else
        {
            PercentageCon -= DeDuctedPercentage;
        }
        if(LSC <= 20)
        {
            LSC = 20;
        }
        ///
        if (RSC >= PercentageCon)
        {
            if(MobSpawnpercentage >= 0 && MobSpawnpercentage <= 50)
            {
               Instantiate(InfantryR, spawnR.position, spawnR.rotation);
            }
            if(MobSpawnpercentage >= 51 && MobSpawnpercentage <= 90)
            {
                Instantiate(Tank, spawnR.position, spawnR.rotation);
            }
            if(MobSpawnpercentage >= 91 && MobSpawnpercentage <= 100)
            {
                Instantiate(Plane, spawnR.position, spawnR.rotation);
            }
        }
        else
        {
            PercentageCon -= DeDuctedPercentage;
           
        }
        if (RSC <= 20)
        {
            RSC = 20;
        }
    }
}
