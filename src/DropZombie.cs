/*
 * On DropItem, draws a roll from 0 to 99; a roll from 1 up to DropChance - 1 spawns one random
 * Item prefab 0.35 units below this object.
 */
using UnityEngine;

public class DropZombie : MonoBehaviour
{
    public GameObject[] Item;
    public int DropChance = 100;

    public void DropItem()
    {
        int Chance = Random.Range(0, 100);

        if (Chance > 0 && Chance < DropChance)
        {
            int Loot = Random.Range(0, Item.Length);
            Debug.Log(Loot);
            GameObject.Instantiate(Item[Loot], new Vector3(this.transform.position.x, this.transform.position.y - 0.35f, this.transform.position.z), Item[Loot].transform.rotation);
        }
    }
}
