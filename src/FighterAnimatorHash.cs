/*
 * Turns fighter Animator parameter and state names into the integer hashes that
 * Animator.StringToHash produces. They are stored in static fields so callers can pass ints
 * instead of strings. A reverse map from hash back to name is also kept. Init must run before any
 * field is read or HashToName is called: until then every field is 0 and the map is null.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class FighterAnimatorHash
{
    /// <summary>
    /// Hashes of Animator parameter names, all 0 until Init runs.
    /// </summary>
    public static int IsAlive;
    public static int IsRunning;
    public static int IsGround;    
    public static int IsStark;
    public static int IsStiff;
    public static int IsVertigo;
    public static int IsDying;

    public static int AttackInt;
    public static int Attack;
    public static int BeHitLevel;
    public static int BeHit;
    public static int Jump;
    public static int Run;
    public static int Victory;

    public static int IsAttacking;
    public static int NormalizeTime;

    /// <summary>
    /// Hashes of animator state short names. StateNone is never set by Init and keeps the value 0.
    /// </summary>
    public static int StateIdle;
    public static int StateAttack1;
    public static int StateAttack2;
    public static int StateAttack3;
    public static int StateAttack4;
    public static int StateAttack5;
    public static int StateAttack6;
    public static int StateBeHit1;
    public static int StateBeHit2;
    public static int StateSBeHit1;
    public static int StateSBeHit2;
    public static int StateDie;
    public static int StateDown;
    public static int StateDownIdle;
    public static int StateBeHitDown;
    public static int StateResurrection;
    public static int StateVertigo;
    public static int StateStark;
    public static int StateRun;
    public static int StateJump;
    public static int StateVictory;
    public static int StateDrunk;
    public static int StateNone;


    /// <summary>
    /// Reverse lookup from a hash to the name it was made from, built by Init.
    /// </summary>
    static Dictionary<int, string> HashToNameMap;
    /// <summary>
    /// Guards Init so the hashes and the map are built only once; it is set before the work, so any
    /// later call returns at once.
    /// </summary>
    static bool hasInitialized;
    public static void Init()
    {
        if (hasInitialized)
        {
            return;
        }

        hasInitialized = true;
        IsAlive = Animator.StringToHash("IsAlive");
        IsRunning = Animator.StringToHash("IsRunning");
        IsGround = Animator.StringToHash("IsGround");        
        IsStark = Animator.StringToHash("IsStark");
        IsStiff = Animator.StringToHash("IsStiff");
        IsVertigo = Animator.StringToHash("IsVertigo");
        IsDying = Animator.StringToHash("IsDying");

        AttackInt = Animator.StringToHash("AttackInt");
        Attack = Animator.StringToHash("Attack");
        BeHitLevel = Animator.StringToHash("BeHitLevel");
        BeHit = Animator.StringToHash("BeHit");
        Jump = Animator.StringToHash("Jump");
        Run = Animator.StringToHash("Run");
        Victory = Animator.StringToHash("Victory");

        IsAttacking = Animator.StringToHash("IsAttacking");
        NormalizeTime = Animator.StringToHash("NormalizeTime");



        // Some state names repeat parameter names: StateRun, StateJump and StateVictory hash
        // "Run", "Jump" and "Victory", so each equals its parameter counterpart.
        StateIdle = Animator.StringToHash("Idle");
        StateAttack1 = Animator.StringToHash("Attack1");
        StateAttack2 = Animator.StringToHash("Attack2");
        StateAttack3 = Animator.StringToHash("Attack3");
        StateAttack4 = Animator.StringToHash("Attack4");
        StateAttack5 = Animator.StringToHash("Attack5");
        StateAttack6 = Animator.StringToHash("Attack6");
        StateBeHit1 = Animator.StringToHash("BeHit1");
        StateBeHit2 = Animator.StringToHash("BeHit2");
        StateSBeHit1 = Animator.StringToHash("SBeHit1");
        StateSBeHit2 = Animator.StringToHash("SBeHit2");
        StateDie = Animator.StringToHash("Die");
        StateDown = Animator.StringToHash("Down");
        StateDownIdle = Animator.StringToHash("DownIdle");
        StateBeHitDown = Animator.StringToHash("BeHitDown");
        StateResurrection = Animator.StringToHash("Resurrection");
        StateVertigo = Animator.StringToHash("Vertigo");
        StateStark = Animator.StringToHash("Stark");
        StateRun = Animator.StringToHash("Run");
        StateJump = Animator.StringToHash("Jump");
        StateVictory = Animator.StringToHash("Victory");   
        StateDrunk = Animator.StringToHash("Drunk");        

        HashToNameMap = new Dictionary<int, string>();

        // Parameters are registered before states. For the repeated names above, the state
        // registration finds the hash already present and is skipped, which loses nothing because
        // the name is the same.
        AddHashNameItem(IsAlive, "IsAlive");
        AddHashNameItem(IsRunning, "IsRunning");
        AddHashNameItem(IsGround, "IsGround");
        AddHashNameItem(IsStark, "IsStark");
        AddHashNameItem(IsStiff, "IsStiff");
        AddHashNameItem(IsVertigo, "IsVertigo");
        AddHashNameItem(IsDying, "IsDying");

        AddHashNameItem(AttackInt, "AttackInt");
        AddHashNameItem(Attack, "Attack");
        AddHashNameItem(BeHitLevel, "BeHitLevel");
        AddHashNameItem(BeHit, "BeHit");
        AddHashNameItem(Jump, "Jump");
        AddHashNameItem(Run, "Run");
        AddHashNameItem(Victory, "Victory");



        AddHashNameItem(StateIdle, "Idle");
        AddHashNameItem(StateAttack1, "Attack1");
        AddHashNameItem(StateAttack2, "Attack2");
        AddHashNameItem(StateAttack3, "Attack3");
        AddHashNameItem(StateAttack4, "Attack4");
        AddHashNameItem(StateAttack5, "Attack5");
        AddHashNameItem(StateAttack6, "Attack6");
        AddHashNameItem(StateBeHit1, "BeHit1");
        AddHashNameItem(StateBeHit2, "BeHit2");
        AddHashNameItem(StateSBeHit1, "SBeHit1");
        AddHashNameItem(StateSBeHit2, "SBeHit2");
        AddHashNameItem(StateDie, "Die");
        AddHashNameItem(StateDown, "Down");
        AddHashNameItem(StateDownIdle, "DownIdle");
        AddHashNameItem(StateBeHitDown, "BeHitDown");
        AddHashNameItem(StateResurrection, "Resurrection");
        AddHashNameItem(StateVertigo, "Vertigo");
        AddHashNameItem(StateStark, "Stark");
        AddHashNameItem(StateRun, "Run");
        AddHashNameItem(StateJump, "Jump");
        AddHashNameItem(StateVictory, "Victory");
    
        // Registered last, so on a clash with any earlier hash the earlier name is the one kept.
        AddHashNameItem(IsAttacking, "IsAttacking");
        AddHashNameItem(NormalizeTime, "NormalizeTime");
        AddHashNameItem(StateDrunk, "Drunk");
    }

    /// <summary>
    /// Returns an empty string for any hash that Init did not register.
    /// </summary>
    public static string HashToName(int hashValue)
    {
        if (HashToNameMap.ContainsKey(hashValue))
        {
            return HashToNameMap[hashValue];
        }
        return string.Empty;
    }

    /// <summary>
    /// Skips a hash already present so a duplicate never reaches Dictionary.Add, which would throw;
    /// the first name registered for a hash wins.
    /// </summary>
    static void AddHashNameItem(int hashValue, string name)
    {
        if (HashToNameMap.ContainsKey(hashValue))
        {
            return;
        }
        HashToNameMap.Add(hashValue, name);
    }
}
