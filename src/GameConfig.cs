/*
 * Keeps the saved top-five scores and car data in PlayerPrefs. checkTop loads or seeds the score
 * table, inserts the new score in order and writes back the first five. getLocalConfig fills
 * AssetsManager.carData from pipe-separated car strings, wiping and reseeding the preferences on
 * first run. unlockCar marks the selected car unlocked and saves it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameConfig : MonoBehaviour
{	
    private static string[] ConfigInfo;
    private static List<int> topList;
    private static int[] scoreList;

	/// <summary>
	/// Default car records: name|life|aSpeed|maxSpeed|control|price|unlocked, where the last field
	/// is "1" for unlocked. Only the first car starts unlocked.
	/// </summary>
	private static string[] localData = new string[]{
		"car1|1|1|1|1|0|1",
		"car2|2|2|2|1|1000|0",
		"car3|2|3|3|2|4000|0",
		"car4|3|3|4|3|10000|0"
	};
	
	public static List<int> checkTop(int score)
    {
        topList=new List<int>();
        if (PlayerPrefs.HasKey("topNum"))
        {
            int num = PlayerPrefs.GetInt("topNum");
            for (int i=0;i<num; i++)
            {
                topList.Add(PlayerPrefs.GetInt("top"+i));
            }
        }
        else
        {
        	// First run seeds five zero scores.
        	PlayerPrefs.SetInt("topNum",5);
            int num =PlayerPrefs.GetInt("topNum");
            for (int i=0; i<num ; i++)
            {
            	PlayerPrefs.SetInt("top"+i,0);
                topList.Add(PlayerPrefs.GetInt("top"+i));
            }
        }
        //罗列最高分
        SortScore(score);
        // lastScore is stored only for positive scores.
        if (score > 0)
        {
            PlayerPrefs.SetInt("lastScore", score);
        }
        return topList;
    }
	
	 //最高分排序（前五名）
    private static List<int> SortScore(int _score)
    {
        // Finds the first slot the score beats. Example: [500,300,200,100,0] with 250 fails the
        // first two tests, then passes score > 200 and score <= 300, so it is inserted at 2. A
        // score equal to an entry goes below it, and one that beats none is not inserted.
        if (_score>topList[0])
        {
            topList.Insert(0,_score);
        }
        else if(_score>topList[1]&&_score<=topList[0])
        {
            topList.Insert(1,_score);
        }
        else if(_score>topList[2]&&_score<=topList[1])
        {
            topList.Insert(2,_score);
        }
        else if(_score>topList[3]&&_score<=topList[2])
        {
            topList.Insert(3,_score);
        }
        else if(_score>topList[4]&&_score<=topList[3])
        {
            topList.Insert(4,_score);
        }
        // The list can hold six entries after an insert, but only the first five are persisted, so
        // the old fifth place drops off.
        PlayerPrefs.SetInt("top0",topList[0]);
        PlayerPrefs.SetInt("top1", topList[1]);
        PlayerPrefs.SetInt("top2", topList[2]);
        PlayerPrefs.SetInt("top3", topList[3]);
        PlayerPrefs.SetInt("top4", topList[4]);
        return topList;
    }
	
    public static string[] getConfig()
    {
        // Car data is loaded only on the first call.
        if (ConfigInfo == null)
        {
            ConfigInfo = new string[0];
            getLocalConfig();
        }
        return ConfigInfo;
    }
	
	public static string version = "zh_1.0";
	 //载入赛车数据
    public static void getLocalConfig()
    {
        // Without the FirstWrite key, every saved preference is deleted before the defaults are
        // written, and the recursive call then takes the load branch.
        if (PlayerPrefs.HasKey("FirstWrite"))
        {
			//赛车加载
			AssetsManager.carData = new CarModel[7];
			// Fills carData indexes 1–4 from saved strings, falling back to the defaults when a
			// key is absent; the array has seven slots, and index 0 and slots 5–6 are not set
			// here.
			for(int i = 1; i < localData.Length+1 ; i ++)
			{
				string info = PlayerPrefs.GetString("CarModel"+i , localData[i-1]);
				print(info);
				string[] carInfo = info.Split('|');
				CarModel model = new CarModel();
				model.carName = carInfo[0];
				model.life = carInfo[1];
				model.aSpeed = carInfo[2];
				model.maxSpeed = carInfo[3];
				model.control = carInfo[4];
				model.price = carInfo[5];
				print("CAR.PRICE"+i+":"+model.price);
				model.unLock  = carInfo[6] == "1";
				AssetsManager.carData[i] = model;
			}
        }
        else
        {
			//新安装游戏 重置配置信息
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("FirstWrite", "1");
			for(int i = 0 ; i < localData.Length ; i ++)
			{
				PlayerPrefs.SetString("CarModel"+(i+1) , localData[i]);
				Debug.Log("localData["+i+"]:"+localData[i]);
			}
			getLocalConfig();
        }
    }
	
	public static void unlockCar()
	{
		CarModel model = AssetsManager.carData[CarShower.selecetIndex];
		model.unLock = true;
		AssetsManager.carData[CarShower.selecetIndex] = model;
        // selecetIndex is 1-based. The string is rebuilt from the in-memory defaults, so index 3
        // turns "car3|2|3|3|2|4000|0" into "car3|2|3|3|2|4000|1" and saves it under CarModel3.
        string str = localData[(CarShower.selecetIndex-1)];
		string[] info = str.Split('|');
		info[6] = "1";
		string unlockStr =  info[0] + "|" +info[1] + "|" +info[2] + "|" +info[3] + "|" +info[4] + "|" +info[5] + "|" +info[6];
		localData[(CarShower.selecetIndex-1)] = unlockStr;
		PlayerPrefs.SetString("CarModel"+(CarShower.selecetIndex),localData[(CarShower.selecetIndex-1)]);
		SelectCarUI.instance.changeSelect();
	}

    
    public static void QuitGame()
    {
        Application.Quit();
    }
}
