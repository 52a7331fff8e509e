/*
 * Holds game progress shared across scenes in one lazily created instance: the first read of
 * Instance builds it, and every later read returns the same object. Counters and flags set in one
 * scene are therefore still there in the next. It is a plain class, not a component, so it is tied
 * to no scene.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;

    private GameManager()
    {
    }

    public static GameManager Instance {
        get {
            if (instance == null) {
                // Created on first use; the private constructor leaves this property as the only
                // way to obtain an instance.
                instance = new GameManager ();
	}
            return instance;
	}
    }

    //Scene_2
    public int Select_One = 1;

    //Scene_3
    public int Select = 1;
    public int Select_Color = 2;
    public int Count_Jar = 0;
    public int Count_Full_Jar = 0;

    //Scene_4
    public int Counter_Pack = 20;
    public int Count_Packed_Toffi = 0;
    public int Count_Packed_Bubble = 0;

    //Scene_5
    public bool Check_Packed = false;

    //Scene_6
    public int Count_Packed_Caton = 0;
    public int Count_Packed_Caton2 = 0;
    public int Counter_Pack2 = 20;

    //Scene_7
    public bool Check_Packed_Candy = false;
    public int Box_Delivered = 0;
    public int Counter_Pack1 = 20;

    //Scene_10
    public int Check_Scene_Value;
    //Scene_11
    public int Toffi_Collider;
    public int Bubble_Collider;
    public bool IsAdReady;
    public float TimeObject = 60f;
}
