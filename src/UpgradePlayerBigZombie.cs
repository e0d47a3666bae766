/*
 * Runs the between-wave upgrade shop for BigZombieModeManager; every purchase reads and reduces
 * that manager's Points. A purchase plays the "[Box]" sound and raises a level or buys a refill.
 * It writes the result into the player's PlayerShooting or InventoryManager, has the manager
 * redraw its label through PointUpdate, then calls CheckUpgradeable. That method sets each
 * button's interactable state from the balance and level caps and rewrites the stat labels.
 * Purchase methods rely on that gating and never check the balance. "[BigZombieModeManager]",
 * "[PlayerObject]" and "[Box]" are found by name on every access.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePlayerBigZombie : MonoBehaviour
{
    public Button RefillAmmo;
    public Button RefillHP;
    public Button DamageUp;
    public Button CadencyUp;
    public Button CapacityUp;

    public Text DamageText;
    public Text CadencyText;
    public Text CapacityText;
    public Text PointText;

    /// <summary>
    /// Each array is read at current level minus one; entry 0 is the price of going from level 1 to
    /// 2.
    /// </summary>
    public int[] CostDamage;
    public int[] CostCadency;
    public int[] CostCapacity;

    /// <summary>
    /// Stat written to PlayerShooting when the matching cost entry is paid, using the same index.
    /// </summary>
    public int[] DamageValueLvl;
    public float[] CadencyValueLvl;
    public int[] CapacityValueLvl;

    /// <summary>
    /// All levels start at 1; CheckUpgradeable caps damage and capacity at 8 and cadency at 10.
    /// </summary>
    public int DamageLevel = 1;
    public int CadencyLevel = 1;
    public int CapacityLevel = 1;
    public int ReloadSpeedLevel = 1;

    /// <summary>
    /// Runs on every enable, so buttons and prices match the balance earned during the wave just
    /// finished.
    /// </summary>
    void OnEnable()
    {
        CheckUpgradeable();
    }

    public void UpdatePointText()
    {
        PointText.text = "$" + GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points.ToString();
    }

    public void CheckUpgradeable()
    {
        // The array lookup comes before the cap test in this condition, so even at level 8
        // CostDamage[7] is read; damage and capacity costs need 8 entries and cadency costs need
        // 10.
        if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points >= CostDamage[DamageLevel - 1] && DamageLevel < 8)
        {
            DamageUp.interactable = true;
            // Label format is current stat, " > ", next value, " - $", price; at level 3 it uses
            // DamageValueLvl[2] and CostDamage[2].
            DamageText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().DamageAmount.ToString() + " > " + DamageValueLvl[DamageLevel - 1].ToString() + " - $" + CostDamage[DamageLevel - 1].ToString();
        }
        else if (DamageLevel == 8)
        {
            DamageUp.interactable = false;
            DamageText.text = "Max. Level";
        }
        else if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points < CostDamage[DamageLevel - 1] && DamageLevel < 8)
        {
            // Short of money and below the cap: the button is disabled but the next price stays
            // visible.
            Debug.Log("Not Enough Cash Damage");
            DamageUp.interactable = false;
            DamageText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().DamageAmount.ToString() + " > " + DamageValueLvl[DamageLevel - 1].ToString() + " - $" + CostDamage[DamageLevel - 1].ToString();
        }

        if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points >= CostCadency[CadencyLevel - 1] && CadencyLevel < 10)
        {
            CadencyUp.interactable = true;
            CadencyText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().Cadency.ToString() + " > " + CadencyValueLvl[CadencyLevel - 1].ToString() + " - $" + CostCadency[CadencyLevel - 1].ToString();
        }
        else if (CadencyLevel == 10)
        {
            // At the cap the text switches to "Max. Level" and no array entry is shown.
            CadencyUp.interactable = false;
            CadencyText.text = "Max. Level";
        }
        else if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points < CostCadency[CadencyLevel - 1] && CadencyLevel < 10)
        {
            Debug.Log("Not Enough Cash Cadency");
            CadencyUp.interactable = false;
            CadencyText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().Cadency.ToString() + " > " + CadencyValueLvl[CadencyLevel - 1].ToString() + " - $" + CostCadency[CadencyLevel - 1].ToString();
        }

        if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points >= CostCapacity[CapacityLevel - 1] && CapacityLevel < 8)
        {
            CapacityUp.interactable = true;
            CapacityText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().CapacityPerCharger.ToString() + " > " + CapacityValueLvl[CapacityLevel - 1].ToString() + " - $" + CostCapacity[CapacityLevel - 1].ToString();
        }
        else if (CapacityLevel == 8)
        {
            CapacityUp.interactable = false;
            CapacityText.text = "Max. Level";
        }
        else if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points < CostCapacity[CapacityLevel - 1] && CapacityLevel < 8)
        {
            Debug.Log("Not Enough Cash Capacity");
            CapacityUp.interactable = false;
            CapacityText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().CapacityPerCharger.ToString() + " > " + CapacityValueLvl[CapacityLevel - 1].ToString() + " - $" + CostCapacity[CapacityLevel - 1].ToString();
        }

        // Refill buttons depend only on the balance, against fixed prices of 500 and 750.
        if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points >= 500)
        {
            RefillAmmo.interactable = true;
        }
        else if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points < 500)
        {
            RefillAmmo.interactable = false;
        }

        if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points >= 750)
        {
            RefillHP.interactable = true;
        }
        else if (GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points < 750)
        {
            RefillHP.interactable = false;
        }

        UpdatePointText();
    }

    public void UpgradeDamage()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        // Incrementing before charging makes level - 2 the index just displayed; going from
        // cadency level 4 to 5, for example, charges CostCadency[3].
        DamageLevel = DamageLevel + 1;
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points = GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points - CostDamage[DamageLevel - 2];
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().DamageAmount = DamageValueLvl[DamageLevel - 2];
        // Points was edited in place, so TotalPoints is unchanged and only the label needs
        // redrawing.
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().PointUpdate();
        // Re-evaluates every button against the lower balance and the new level's price.
        CheckUpgradeable();
    }

    public void UpgradeCadency()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        CadencyLevel = CadencyLevel + 1;
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points = GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points - CostCadency[CadencyLevel - 2];
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().Cadency = CadencyValueLvl[CadencyLevel - 2];
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().PointUpdate();
        CheckUpgradeable();
    }

    public void UpgradeCapacity()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        CapacityLevel = CapacityLevel + 1;
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points = GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points - CostCapacity[CapacityLevel - 2];
        // Writes the new magazine size, which a later ammo refill copies into Bullets.
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().CapacityPerCharger = CapacityValueLvl[CapacityLevel - 2];
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().PointUpdate();
        CheckUpgradeable();
    }

    public void MRefillAmmo()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        // Bullets is set to the current CapacityPerCharger before GetItem receives 1 and 35 and
        // the three PlayerShooting methods are called in order.
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().Bullets = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().CapacityPerCharger;
        GameObject.Find("[PlayerObject]").GetComponent<InventoryManager>().GetItem(1, 35);
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().BulletsDefine();
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().BulletLoadsDefine();
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().UpdateBullets();
        // The fixed 500 is taken only after the refill steps have run.
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points = GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points - 500;
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().PointUpdate();
        CheckUpgradeable();
    }

    public void MRefillHP()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        // GetItem receives 3 and 1, then 750 is deducted and CheckUpgradeable reruns.
        GameObject.Find("[PlayerObject]").GetComponent<InventoryManager>().GetItem(3, 1);
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points = GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().Points - 750;
        GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().PointUpdate();
        CheckUpgradeable();
    }
}
