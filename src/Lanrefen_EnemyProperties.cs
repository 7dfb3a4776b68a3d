/*
 * Runs one enemy's whole life: setup, attack pattern, damage, drops and death. Start fills in
 * health and bullet data from Lanrefen_EnemyManager according to Enemy_Type and Enemy_LVL. While
 * StateGame is 1, each Update runs the pattern for that type, then checks health and clears the
 * enemy if it has run out. Other objects call Dec_Health to damage it. Many values are shared
 * through static fields on other managers, such as the power-up target picking, wave counters and
 * drop counts.
 */
using UnityEngine;

public class Lanrefen_EnemyProperties : MonoBehaviour
{
    // Start is called before the first frame update

    private int F_State;
    /// <summary>
    /// Frame counter for the current wait or fire interval. Types 3 and 4 start it at a random
    /// offset, so enemies spawned together do not all fire on the same frame.
    /// </summary>
    private int counttime;
    /// <summary>
    /// For types 1, 2 and 6 this holds the rolled attack delay in frames. Set_PowerUP later reuses
    /// it for its dice rolls.
    /// </summary>
    private int time;
    private Vector3 Player_Pos;
    /// <summary>
    /// Direction of travel. Type 16 gets it from SetEnemy_MoveType; the other types recompute it
    /// from positions.
    /// </summary>
    private Vector3 GoldMove;
    private Vector3 FirstPos;
    private Transform Enemy;
    private GameObject Fire_Bull;
    private int Bull_Damage;
    private GameObject TempBull;
    public Rigidbody Rigid_Enemy;
    public int Enemy_Type = 1;
    public int Enemy_LVL = 1;
    public int Enemy_TypeMove = 1;
    public float Speed_Move = 1f;
    public Animation Anim_Enemy;
    /// <summary>
    /// By usage, index 1 is crossfaded on firing, index 2 when damaged, and index 0 is the clip it
    /// returns to afterwards.
    /// </summary>
    public string[] AnimaName;
    /// <summary>
    /// Counted in frames. Start multiplies it by 45, so the default 20 becomes 900 frames between
    /// shots.
    /// </summary>
    public int Time_FireCode34 = 20;

    private int Health = 1;
    public bool F_Imtest = true;
    public Lanrefen_EnemyBull Fire;



    void Start()
    {
        // With F_Imtest set, the object destroys itself and skips all setup. The type 10 speed
        // jitter below still runs in that case.
        if(F_Imtest){
            Destroy(this.gameObject);
        }else{
        F_State = 0;
        FirstPos = transform.parent.transform.position;
        Enemy = this.transform;
        Health = Lanrefen_EnemyManager.Get_Health(Enemy_Type,Enemy_LVL);
        Set_Bull();
        // Runs after Set_Bull, so the scaled interval is what Update compares counttime against.
        Time_FireCode34 *=45;
        }
        if(Enemy_Type == 10){
            // Random.Range with float bounds adds between 0 and 0.05, so type 10 enemies drift at
            // slightly different speeds.
            Speed_Move+=Random.Range(0,0.05f);
        }

    }

    /// <summary>
    /// Picks the bullet prefab and fixes its damage as base plus level times increment. For
    /// example, base 3, increment 2 and level 4 give 11. Types without a branch here keep a null
    /// prefab and zero damage.
    /// </summary>
    void Set_Bull(){
        if(Enemy_Type == 1){
            Fire_Bull = Lanrefen_EnemyManager.Get_Fire(0);
            Bull_Damage = Lanrefen_EnemyManager.SFirstDamage_Enemy1 + (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy1);
        }else if(Enemy_Type == 2){
            Fire_Bull = Lanrefen_EnemyManager.Get_Fire(1);
            Bull_Damage = Lanrefen_EnemyManager.SFirstDamage_Enemy2+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy2);
        }else if(Enemy_Type == 3){
            Fire_Bull = Lanrefen_EnemyManager.Get_Fire(2);
            time = 350;
            // The integer Range excludes 350, so the start offset is 0 to 349 frames.
            counttime = Random.Range(0,350);
            Bull_Damage = Lanrefen_EnemyManager.SFirstDamage_Enemy3+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy3);
        }else if(Enemy_Type == 4){
            Fire_Bull = Lanrefen_EnemyManager.Get_Fire(3);
            time = 350;
            counttime = Random.Range(0,350);
            Bull_Damage = Lanrefen_EnemyManager.SFirstDamage_Enemy4+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy4);
        }else if(Enemy_Type == 5){
            // Types 5 and 6 share bullet prefab 5.
            Fire_Bull = Lanrefen_EnemyManager.Get_Fire(5);
            Bull_Damage = Lanrefen_EnemyManager.SFirstDamage_Enemy5+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy5);
        }else if(Enemy_Type == 6){
            Fire_Bull = Lanrefen_EnemyManager.Get_Fire(5);
            Bull_Damage = Lanrefen_EnemyManager.SFirstDamage_Enemy6+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy6);
        }else if(Enemy_Type == 10){
            Fire_Bull = Lanrefen_EnemyManager.Get_Fire(0);
            Bull_Damage = Lanrefen_EnemyManager.SFirstDamage_Enemy10 + (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy10);
        }
    }


    

    // Update is called once per frame
    void Update()
    {
        // Every enemy's Update bumps the same shared counter. The call that brings it to 5
        // nominates its own transform, if no target is set yet, then moves the flag to 2 so
        // picking stops. Missiles and thunder share this one counter.
        if(Lanrefen_PowerUPManager.F_NeedTargetMissiles == 1){
            Lanrefen_PowerUPManager.Count_ForPickTarget++;
            if(Lanrefen_PowerUPManager.Count_ForPickTarget == 5)
            {
                if(Lanrefen_PowerUPManager.Pos_Target_Missiles == false){
                    Lanrefen_PowerUPManager.Set_TargetMissiles(transform);
                }
                Lanrefen_PowerUPManager.Set_FNeedTagetMissiles(2);
                Lanrefen_PowerUPManager.Count_ForPickTarget = 0;
            }
        }

        if(Lanrefen_PowerUPManager.F_NeedTargetTunder == 1){
            Lanrefen_PowerUPManager.Count_ForPickTarget++;
            if(Lanrefen_PowerUPManager.Count_ForPickTarget == 5)
            {
                if(Lanrefen_PowerUPManager.Pos_Target_Tunder == false){
                    Lanrefen_PowerUPManager.Set_TargetTunder(transform);
                }
                Lanrefen_PowerUPManager.Set_FNeedTagetTunder(2);
                Lanrefen_PowerUPManager.Count_ForPickTarget = 0;
            }
        }
        // Enemies only act while StateGame is 1; state 6 removes them instead.
        if( Lanrefen_CM.StateGame == 1){
        // Once the fire or hit clip has played past 0.8 seconds, the enemy crossfades back to clip
        // 0. Type 16 has no named clips and is skipped.
        if(Enemy_Type != 16)
        if(Anim_Enemy[AnimaName[1]].time > 0.8 || Anim_Enemy[AnimaName[2]].time > 0.8)
        Anim_Enemy.CrossFade(AnimaName[0]);

        // Because && binds tighter than ||, types 1 and 2 always take this branch and type 6 only
        // when F_Imtest is set. F_State 0 is idle, 1 is waiting to fire, 2 is waiting to dive, -1
        // is diving and -2 is returning.
        if(Enemy_Type == 1 || Enemy_Type == 2 || Enemy_Type == 6 && F_Imtest){
            if(F_State == 0){
                if(Lanrefen_WaveManager.F_Attackfire){
                    // The integer roll is 0 to 9, so each frame there is a one-in-two chance to
                    // commit. The roll, 0 to 4, then becomes the delay in frames before acting.
                    time = Random.Range(0,10);
                    if(time < 5){
                        F_State = 1;
                        Lanrefen_EnemyManager.Inc_CounterFire();
                        counttime = 0;
                    }
                    
                }else if(Lanrefen_WaveManager.F_Attackmove){
                    time = Random.Range(0,10);
                    if(time < 5){
                        F_State = 2;
                        Lanrefen_EnemyManager.Inc_CounetMove();
                        counttime = 0;
                    }
                }
            }else if(F_State > 0){
                counttime++;
                if(counttime >= time){
                    if(F_State == 1){
                        F_State = 0;
                        TempBull = Instantiate(Fire_Bull, transform.position, Quaternion.identity);
                        Fire = TempBull.GetComponent<Lanrefen_EnemyBull>();
                        Fire.SetDamage(Bull_Damage);
                        TempBull.name = Enemy_LVL.ToString();
                        Anim_Enemy.CrossFade(AnimaName[1]);
                    }else if(F_State == 2){ 
                        // The player's position is locked at this moment, so the dive heads for
                        // where the player was, not where they move to.
                        Player_Pos = Lanrefen_Player.Player_Pos.position ;
                        GoldMove = Player_Pos - transform.position;
                        GoldMove = GoldMove.normalized;
                        F_State = -1;
                    }else{
                        F_State = 0;
                    }
                }
            }else if(F_State == -1){
                // Moves toward the locked point until within 0.1 units, then switches to returning
                // to its parent slot.
                GoldMove = Player_Pos - transform.position;
                GoldMove = GoldMove.normalized;
                Enemy.Translate(GoldMove * Speed_Move * Time.deltaTime);
                if(Mathf.Abs(Vector3.Distance(Player_Pos,transform.position)) < 0.1f)
                {
                    F_State = -2;
                    FirstPos = transform.parent.transform.position;
                    GoldMove = FirstPos - transform.position;
                    GoldMove = GoldMove.normalized;
                }
            }else if(F_State == -2){
                // The parent position is re-read each frame, so the return follows the formation
                // even while it moves. The return speed is fixed at 3 instead of Speed_Move.
                FirstPos = transform.parent.transform.position;
                GoldMove = FirstPos - transform.position;
                GoldMove = GoldMove.normalized;
                Enemy.Translate(GoldMove * 3 * Time.deltaTime);
                if(Mathf.Abs(Vector3.Distance(FirstPos,transform.position)) < 0.05f)
                {
                    // Snapping exactly onto the parent removes the leftover gap of up to 0.05
                    // before the enemy goes idle again.
                    transform.position = transform.parent.transform.position;
                    F_State = 0;
                }
            }
        }else if(Enemy_Type == 3){
            counttime++;
            if(counttime >= Time_FireCode34){
                TempBull = Instantiate(Fire_Bull, transform.position, Quaternion.identity);
                TempBull.GetComponent<Lanrefen_EnemyBull>().SetDamage(Bull_Damage);
                TempBull.name = Enemy_LVL.ToString();
                counttime = 0;
            }
        }else if(Enemy_Type == 4){
            counttime++;
            if(counttime >= Time_FireCode34){
               // Once the base interval has passed, type 4 fires, and again 20 frames later. The
               // second shot resets the cycle, so it fires in pairs 20 frames apart.
               if(counttime == Time_FireCode34 || counttime >= (Time_FireCode34 + 20)){
                   TempBull = Instantiate(Fire_Bull, transform.position, Quaternion.identity);
                   TempBull.GetComponent<Lanrefen_EnemyBull>().SetDamage(Bull_Damage);
                   TempBull.name = Enemy_LVL.ToString();
                   if(counttime >= (Time_FireCode34 + 20))
                   {
                       counttime = 0;
                   }
               }
            }  
        }else if(Enemy_Type == 10){
            // Turns to face the player and chases them, firing on its own timer.
            Player_Pos = Lanrefen_Player.Player_Pos.position ;
            GoldMove = Player_Pos - Enemy.position;
            Enemy.rotation=Quaternion.LookRotation(Vector3.forward, GoldMove.normalized*-1);

             // GoldMove is not normalized here, so speed grows with distance. With the player 4
             // units away and Speed_Move 1, the velocity is 4 units per second.
             Rigid_Enemy.velocity = GoldMove  * Speed_Move;

            counttime++;
            if(counttime >= Time_FireCode34){
                TempBull = Instantiate(Fire_Bull, transform.position, Quaternion.identity);
                TempBull.GetComponent<Lanrefen_EnemyBull>().SetDamage(Bull_Damage);
                TempBull.name = Enemy_LVL.ToString(); 
                counttime = 0;
            }
        }else if(Enemy_Type == 1 || Enemy_Type == 2 || Enemy_Type == 6 && !F_Imtest){
            counttime++;
            if(counttime >= Time_FireCode34){
                Anim_Enemy.CrossFade(AnimaName[1]); 
                TempBull = Instantiate(Fire_Bull, transform.position, Quaternion.identity);
                TempBull.GetComponent<Lanrefen_EnemyBull>().SetDamage(Bull_Damage);
                TempBull.name = Enemy_LVL.ToString(); 
                counttime = 0;  
            }
        }else if(Enemy_Type == 16){
            // Type 16 flies along the direction from SetEnemy_MoveType. Once the player is more
            // than 2 units above it, it is counted as destroyed. Renaming it "Done" makes sure
            // that count happens only once.
            Enemy.Translate(GoldMove * Speed_Move * Time.deltaTime);
            if(Lanrefen_Player.Player_Pos.position.y - Enemy.position.y > 2)
            {
                if(Enemy.name != "Done"){
                Lanrefen_WaveManager.Inc_DestroyEnemy();
                Enemy.name = "Done";
                }
                
            }
        }


        // While the bomb power-up is in state 4, every enemy zeroes its health this frame.
        if(Lanrefen_BullManager.F_PUP_Bomb == 4)
        {
            Health = 0;
        }

        // The check uses <= because damage can push health below zero.
        if(Health <= 0){
            Lanrefen_CM.F_Bang = true;
            Lanrefen_WaveManager.Inc_DestroyEnemy();
            Set_PowerUP();
            // XP orb tier by type: 1–2 drop orb 0, 3–5 drop orb 1, 6–10 drop orb 2. Types above
            // 10, such as 16, drop none.
            if(Enemy_Type <= 2)    
                Instantiate(Lanrefen_XPManager.S_XP_OBJ[0], transform.position, Quaternion.identity);
            else if(Enemy_Type <= 5)    
                Instantiate(Lanrefen_XPManager.S_XP_OBJ[1], transform.position, Quaternion.identity);
            else if(Enemy_Type <= 10)    
                Instantiate(Lanrefen_XPManager.S_XP_OBJ[2], transform.position, Quaternion.identity);
            
            Instantiate(Lanrefen_EnemyManager.S_Enemy_Death,transform.position,Quaternion.identity);
            // Destroys the parent, so the whole enemy hierarchy goes away, including the slot
            // object used by the dive return.
            Destroy(transform.parent.gameObject);
        }
        }else if(Lanrefen_CM.StateGame == 6){
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Resets the hit clip's time to 0 so the crossfade restarts it even if it is already playing.
    /// Type 16 plays its default clip instead.
    /// </summary>
    public void Dec_Health(int Damage)
    {
        if(Enemy_Type != 16){
        Anim_Enemy[AnimaName[2]].time = 0;
        Anim_Enemy.CrossFade(AnimaName[2]);
        }
        if(Enemy_Type == 16)
        Anim_Enemy.Play();
        // There is no lower bound here; Update handles any value at or below zero.
        Health-=Damage;
    }

    /// <summary>
    /// Drops at most one pickup, and only while the shared drop count is below S_NumOFDroped. The
    /// count rises only when a drop actually happens.
    /// </summary>
    private void Set_PowerUP(){
   Debug.Log("Set_PowerUP    :    " + Lanrefen_WaveManager.Count_LVLUP.ToString());
   
   
   if(Lanrefen_WaveManager.Count_LVLUP < Lanrefen_PowerUPManager.S_NumOFDroped){
            time = Random.Range(1,100);

            Debug.Log("Precent_WaveLVLUP    :    " + time.ToString() + "    :  " + Lanrefen_WaveManager.Precent_WaveLVLUP.ToString());

            // The first roll is 1 to 99 against the wave percent, then a fresh roll of 0 to 99
            // picks the kind. For example, with a percent of 30, a roll of 17 passes. Then, with
            // the change-bullet chance at 40 and the level-up chance at 60, a second roll of 50
            // gives the level-up bullet.
            if(time < Lanrefen_WaveManager.Precent_WaveLVLUP){
                time = Random.Range(0,100);
            Debug.Log("SpercentOFChangBull    :    " + time.ToString() + "    :  " + Lanrefen_PowerUPManager.SpercentOFChangBull.ToString());
                if(time < Lanrefen_PowerUPManager.SpercentOFChangBull){
                    time = Random.Range(0,100);
                    // The third roll splits the bullet-type drop evenly: 0–32, 33–65 and 66–99.
                    if(time < 33)
                    Instantiate(Lanrefen_BullManager.sTypeBull_OBJ[0], transform.position, Quaternion.identity);
                    else if(time < 66)
                    Instantiate(Lanrefen_BullManager.sTypeBull_OBJ[1], transform.position, Quaternion.identity);
                    else
                    Instantiate(Lanrefen_BullManager.sTypeBull_OBJ[2], transform.position, Quaternion.identity);
                }else if(time <= Lanrefen_PowerUPManager.SPercentOFLVLUPBull){
                    Instantiate(Lanrefen_BullManager.sBullet_LVLUP, transform.position, Quaternion.identity);
                    // Dropping a level-up bullet also clears the Plus flag if it was 1.
                    if(Lanrefen_BullManager.F_PUP_Plus == 1)
                    Lanrefen_BullManager.Set_PUP_Plus(0);
                }else{
                Instantiate(Lanrefen_PowerUPManager.S_Chest, transform.position, Quaternion.identity);
                }
    
            Lanrefen_WaveManager.Count_LVLUP++;
        }
        }  
    }

    /// <summary>
    /// Recomputes health for the new level. Bullet damage is not recomputed here; Set_Bull set it
    /// in Start.
    /// </summary>
    public void SetEnemyLVL(int lvl)
    {
        Enemy_LVL = lvl;
        Health = Lanrefen_EnemyManager.Get_Health(Enemy_Type,Enemy_LVL);
    }

    public void SetEnemy_MoveType(int MoveType)
    {
        // Only type 16 uses this. 1 is straight down, 2 is down-left and 3 is down-right. The
        // diagonals have length about 1.41, so they travel that much faster. Other values leave
        // GoldMove unchanged.
        if(Enemy_Type == 16){
            if(MoveType == 1)
            GoldMove = Vector3.down;
            else if(MoveType == 2)
            GoldMove = new Vector3(-1, -1, 0);
            else if(MoveType == 3)
            GoldMove = new Vector3(1, -1, 0);
        }
        
    }

    /// <summary>
    /// Uses the same base-plus-level formula as Set_Bull, but with the current level. Unknown types
    /// return 2.
    /// </summary>
    public int Get_Damage(){

         if(Enemy_Type == 1){
          return Lanrefen_EnemyManager.SFirstDamage_Enemy1 + (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy1);
        }else if(Enemy_Type == 2){
            return Lanrefen_EnemyManager.SFirstDamage_Enemy2+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy2);
        }else if(Enemy_Type == 3){
            return Lanrefen_EnemyManager.SFirstDamage_Enemy3+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy3);
        }else if(Enemy_Type == 4){
            return Lanrefen_EnemyManager.SFirstDamage_Enemy4+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy4);
        }else if(Enemy_Type == 5){
            return Lanrefen_EnemyManager.SFirstDamage_Enemy5+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy5);
        }else if(Enemy_Type == 6){
            return Lanrefen_EnemyManager.SFirstDamage_Enemy6+ (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy6);
        }else if(Enemy_Type == 10){
            return Lanrefen_EnemyManager.SFirstDamage_Enemy10 + (Enemy_LVL * Lanrefen_EnemyManager.SIncDamage_Enemy10);
        }else{
            return 2;
        }

    }
}
