/*
 * Seeds the saved game state in PlayerPrefs with default values when Start finds no "score1"
 * entry. data() writes every key in one pass: counters such as gold, blood (100) and the level
 * indices, a flag per gun where only gun0 is 1, a flag per level where only Level0 is 1, five
 * values for each of seven guns, and five more gunProperty keys at zero. Writing "score1" marks
 * the seeding as done.
 */
using UnityEngine;

public class Data : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// A key that was never written reads back as an empty string, so this is true only until
		// data() has run once.
		if (PlayerPrefs.GetString("score1")==string.Empty) {
            data();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void data()
    {
		// data() is public, and any later call still overwrites every key below with these
		// defaults.
		PlayerPrefs.SetString("score1", "1");
		PlayerPrefs.SetInt("gold", 0);
		PlayerPrefs.SetInt("Mode", 0);
		PlayerPrefs.SetInt("blood", 100);
		PlayerPrefs.SetInt("bigLevel", 0);
		PlayerPrefs.SetInt("littleLevel", 0);
		PlayerPrefs.SetInt("gunId", 0);
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.SetInt("gun0", 1);
		PlayerPrefs.SetInt("gun1", 0);
		PlayerPrefs.SetInt("gun2", 0);
		PlayerPrefs.SetInt("gun3", 0);
		PlayerPrefs.SetInt("gun4", 0);
		PlayerPrefs.SetInt("gun5", 0);
		PlayerPrefs.SetInt("gun6", 0);
		//小关卡
		PlayerPrefs.SetInt("Level0", 1);
		PlayerPrefs.SetInt("Level1", 0);
		PlayerPrefs.SetInt("Level2", 0);
		PlayerPrefs.SetInt("Level3", 0);
		PlayerPrefs.SetInt("Level4", 0);
		PlayerPrefs.SetInt("Level5", 0);
		PlayerPrefs.SetInt("Level6", 0);
		PlayerPrefs.SetInt("Level7", 0);
        //枪属性
		PlayerPrefs.SetInt("gunProperty00", 2);
		PlayerPrefs.SetInt("gunProperty01", 4);
		PlayerPrefs.SetInt("gunProperty02", 3);
		PlayerPrefs.SetInt("gunProperty03", 3);
		PlayerPrefs.SetInt("gunProperty04", 2);
		
		PlayerPrefs.SetInt("gunProperty10", 3);
		PlayerPrefs.SetInt("gunProperty11", 5);
		PlayerPrefs.SetInt("gunProperty12", 5);
		PlayerPrefs.SetInt("gunProperty13", 4);
		PlayerPrefs.SetInt("gunProperty14", 2);
		
		PlayerPrefs.SetInt("gunProperty20", 4);
		PlayerPrefs.SetInt("gunProperty21", 3);
		PlayerPrefs.SetInt("gunProperty22", 3);
		PlayerPrefs.SetInt("gunProperty23", 2);
		PlayerPrefs.SetInt("gunProperty24", 3);
		
		PlayerPrefs.SetInt("gunProperty30", 3);
		PlayerPrefs.SetInt("gunProperty31", 3);
		PlayerPrefs.SetInt("gunProperty32", 3);
		PlayerPrefs.SetInt("gunProperty33", 4);
		PlayerPrefs.SetInt("gunProperty34", 3);
		
		PlayerPrefs.SetInt("gunProperty40", 4);
		PlayerPrefs.SetInt("gunProperty41", 4);
		PlayerPrefs.SetInt("gunProperty42", 4);
		PlayerPrefs.SetInt("gunProperty43", 5);
		PlayerPrefs.SetInt("gunProperty44", 2);
		
		
		PlayerPrefs.SetInt("gunProperty50", 5);
		PlayerPrefs.SetInt("gunProperty51", 2);
		PlayerPrefs.SetInt("gunProperty52", 2);
		PlayerPrefs.SetInt("gunProperty53", 3);
		PlayerPrefs.SetInt("gunProperty54", 4);
		
		PlayerPrefs.SetInt("gunProperty60", 5);
		PlayerPrefs.SetInt("gunProperty61", 4);
		PlayerPrefs.SetInt("gunProperty62", 3);
		PlayerPrefs.SetInt("gunProperty63", 4);
		PlayerPrefs.SetInt("gunProperty64", 6);
		
		PlayerPrefs.SetInt("gunPropertyDamage", 0);
		PlayerPrefs.SetInt("gunPropertyRateoffi", 0);
		PlayerPrefs.SetInt("gunPropertyReload", 0);
		PlayerPrefs.SetInt("gunPropertyClipcapacity", 0);
		PlayerPrefs.SetInt("gunPropertyZoom", 0);
	}
}
