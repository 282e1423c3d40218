/*
 * Keeps the player's saved progress in a JSON file under Application.persistentDataPath. Person
 * holds the nine values as ints. personList.dictionary mirrors them as strings keyed by property
 * name, and LitJson reads and writes that dictionary. Creating a Model either writes default
 * values when there is no file yet, or reads the existing file into both forms. Save is then used
 * to write later changes.
 */
using System.IO;
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class Person
{
    public int MoneyCount { get; set; } // 金币个数
    public int LevelIndex { get; set; } // 当前关卡
    public int IsGame { get; set; } // 是否进入关卡
    public int SkinIndex { get; set; } // 皮肤 
    public int LevelPage { get; set; }//所在页数
    public int SpeedCount { get; set; }//加速卡个数
    public int PhysicsCount { get; set; }//无敌护盾个数
    public int SkinCount { get; set; }//皮肤购买数量
    public int LanguageIndex { get; set; } // 语言切换
}

public class PersonList
{
    /// <summary>
    /// Every value is kept as a string. LoadPerson turns them back into ints with int.Parse, so a
    /// non-numeric value in the file throws there.
    /// </summary>
    public Dictionary<string, string> dictionary = new Dictionary<string, string>();
}

public class Model
{

    public Person person;
    public PersonList personList = new PersonList();

    public Model()
    {
        // The file sits inside the persistent folder. Save and LoadPerson build the same string.
        person = new Person();
        // On a first run the file is missing. The defaults are written at once, e.g. 100 coins,
        // level 1 and two each of speed and shield cards.
        if (!File.Exists(Application.persistentDataPath + "/JsonPerson" + ".json"))
        {
            person.MoneyCount = 100;
            person.LevelIndex = 1;
            person.IsGame = 0;
            person.SkinIndex = 1;
            person.LevelPage = 0;
            person.SpeedCount = 2;
            person.PhysicsCount = 2;
            person.SkinCount = 1;
            person.LanguageIndex = 0;
            Save(person);
        }
        else
        {
            LoadPerson();
        }
    }

    public void Save(Person player)
    {
        string PersonPath = Application.persistentDataPath + "/JsonPerson" + ".json";

        // Add is used only while the file does not exist yet; after a load or a first save the
        // keys are present and are overwritten instead. Add throws on a key that is already there.
        if (!File.Exists(Application.persistentDataPath + "/JsonPerson" + ".json"))
        {
            personList.dictionary.Add("MoneyCount", player.MoneyCount.ToString());
            personList.dictionary.Add("LevelIndex", player.LevelIndex.ToString());
            personList.dictionary.Add("IsGame", player.IsGame.ToString());
            personList.dictionary.Add("SkinIndex", player.SkinIndex.ToString());
            personList.dictionary.Add("LevelPage", player.LevelPage.ToString());
            personList.dictionary.Add("SpeedCount", player.SpeedCount.ToString());
            personList.dictionary.Add("PhysicsCount", player.PhysicsCount.ToString());
            personList.dictionary.Add("SkinCount", player.SkinCount.ToString());
            // The keys are added in this fixed order, and LoadPerson reads them back by position 0
            // to 8 in the same order.
            personList.dictionary.Add("LanguageIndex", player.LanguageIndex.ToString());
        }
        else
        {
            personList.dictionary["MoneyCount"] = player.MoneyCount.ToString();
            personList.dictionary["LevelIndex"] = player.LevelIndex.ToString();
            personList.dictionary["IsGame"] = player.IsGame.ToString();
            personList.dictionary["SkinIndex"] = player.SkinIndex.ToString();
            personList.dictionary["LevelPage"] = player.LevelPage.ToString();
            personList.dictionary["SpeedCount"] = player.SpeedCount.ToString();
            personList.dictionary["PhysicsCount"] = player.PhysicsCount.ToString();
            personList.dictionary["SkinCount"] = player.SkinCount.ToString();
            personList.dictionary["LanguageIndex"] = player.LanguageIndex.ToString();
        }

        string json = JsonMapper.ToJson(personList.dictionary);
        if (!File.Exists(Application.persistentDataPath + "/JsonPerson" + ".json"))
        {
            // FileMode.Truncate below only opens an existing file, so the file is created first.
            // The handle from File.Create is closed so that the FileStream can open it.
            File.Create(Application.persistentDataPath + "/JsonPerson" + ".json").Close();
            Debug.Log("Create data.json");
        }

        // Truncate empties the file before writing, so a shorter JSON text leaves nothing of the
        // old one behind.
        using (StreamWriter streamWriter = new StreamWriter(new FileStream(PersonPath, FileMode.Truncate)))
        {
            streamWriter.Write(json);
            streamWriter.Close();
            Debug.Log("Writen data to Json File successfully !");
        }
    }

    public void LoadPerson()
    {
        string personPath = Application.persistentDataPath + "/JsonPerson" + ".json";
        if (!File.Exists(Application.persistentDataPath + "/JsonPerson" + ".json"))
        {
            Debug.Log("No File found !");
        }
        else
        {
            using (StreamReader streamReader = new StreamReader(new FileStream(personPath, FileMode.Open)))
            {
                // Only the first line is read and parsed, so the whole JSON object must sit on
                // that line.
                JsonData jsonData = JsonMapper.ToObject(streamReader.ReadLine());
                streamReader.Close();
                Debug.Log(2);
                // Values are taken by index, not by key, so this relies on the order in which Save
                // added the keys. Add throws if the dictionary already holds them, so this runs
                // only on an empty dictionary.
                personList.dictionary.Add("MoneyCount", jsonData[0].ToString());
                personList.dictionary.Add("LevelIndex", jsonData[1].ToString());
                personList.dictionary.Add("IsGame", jsonData[2].ToString());
                personList.dictionary.Add("SkinIndex", jsonData[3].ToString());
                personList.dictionary.Add("LevelPage", jsonData[4].ToString());
                personList.dictionary.Add("SpeedCount", jsonData[5].ToString());
                personList.dictionary.Add("PhysicsCount",jsonData[6].ToString());
                personList.dictionary.Add("SkinCount", jsonData[7].ToString());
                personList.dictionary.Add("LanguageIndex", jsonData[8].ToString());

                // The Person is filled from the dictionary strings just added, so both forms agree
                // after a load.
                person.MoneyCount = int.Parse(personList.dictionary["MoneyCount"]);
                person.LevelIndex = int.Parse(personList.dictionary["LevelIndex"]);
                person.IsGame = int.Parse(personList.dictionary["IsGame"]);
                person.SkinIndex = int.Parse(personList.dictionary["SkinIndex"]);
                person.LevelPage = int.Parse(personList.dictionary["LevelPage"]);
                person.SpeedCount= int.Parse(personList.dictionary["SpeedCount"]);
                person.PhysicsCount = int.Parse(personList.dictionary["PhysicsCount"]);
                person.SkinCount= int.Parse(personList.dictionary["SkinCount"]);
                person.LanguageIndex = int.Parse(personList.dictionary["LanguageIndex"]);
            }
        }

    }

}
