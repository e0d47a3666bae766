/*
 * Runs the big-zombie wave loop. After a two-second delay it collects the "SpawnerResistant"
 * objects and has each one spawn for the current Wave. Update then waits for ZombiesLeft to reach
 * zero, raises Wave, freezes time and opens the shop. Closing the shop resumes time and restarts
 * the delay, so the cycle repeats. Points is the spendable balance that the shop reduces, while
 * TotalPoints only grows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BigZombieModeManager : MonoBehaviour
{
    public GameObject[] Spawners;

    public int Wave = 1;
    public bool RoundStart;
    public int ZombiesLeft;
    public int Points;
    public Text PointsText;
    public Text WaveText;
    public Text ZombiesLeftText;

    public int TotalPoints;
    public int ZombiesKilled;

    public GameObject ShopWindow;

    void Start()
    {
        StartCoroutine("RoundStartTimer");
    }

    void Update()
    {
        if(RoundStart == true)
        {
            if(ZombiesLeft == 0)
            {
                RoundStart = false;
                Wave++;
                Time.timeScale = 0;
                GetComponent<AudioSource>().Play();
                EnableShop();
            }
        }
    }

    public void EnableShop()
    {
        Time.timeScale = 0;
        ShopWindow.SetActive(true);
    }

    public void DisableShop()
    {
        ShopWindow.SetActive(false);
        // Time is resumed before the coroutine starts because WaitForSeconds counts scaled time
        // and would never finish at a time scale of 0.
        Time.timeScale = 1;
        StartCoroutine("RoundStartTimer");
    }

    public void PointAdd(int PointsAddNumber)
    {
        TotalPoints = TotalPoints + PointsAddNumber;
        Points = Points + PointsAddNumber;
        PointsText.text = Points.ToString() + " Points";
    }

    public void PointUpdate()
    {
        PointsText.text = Points.ToString() + " Points";
    }

    IEnumerator RoundStartTimer()
    {
        yield return new WaitForSeconds(2);
        // RoundStart turns true only after the delay, so Update cannot end the wave while
        // ZombiesLeft is still zero during the wait.
        RoundStart = true;
        Spawners = GameObject.FindGameObjectsWithTag("SpawnerResistant");
        SpawnZombies();
    }

    public void SpawnZombies()
    {
        WaveText.text = "BIG ZOMBIE Wave " + Wave.ToString();
        // Counts down from the current tag count to 1, calling Spawners[count-1] through
        // Spawners[0]; with 3 spawners, i = 3, 2, 1 reach indices 2, 1, 0, and i = 0 is skipped.
        for (int i = GameObject.FindGameObjectsWithTag("SpawnerResistant").Length; i >= 0; i--)
        {
            if (i != 0)
            {
                Spawners[i - 1].GetComponent<SpawnZoneResistant>().SpawnBigZombie(Wave);
            }
        }

        ZombiesLeftText.text = ZombiesLeft.ToString() + " Zombies Left";
    }

    public void UpdateZombiesLeft()
    {
        ZombiesLeftText.text = ZombiesLeft.ToString() + " Zombies Left";
    }
}
