/*
 * Drives the arcade-mode upgrade shop. Each purchase plays the "[Box]" sound, deducts its price
 * from ArcadeModeManager.Points, writes the new stat into the player's PlayerShooting or
 * InventoryManager, refreshes the manager's label and then reruns CheckUpgradeable.
 * CheckUpgradeable enables each button against the balance and level caps and rewrites the labels.
 * The purchase methods never test the balance themselves, so button interactability is what gates
 * spending. Objects are found by name on every access, so "[ArcadeModeManager]", "[PlayerObject]"
 * and "[Box]" must exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePlayer : MonoBehaviour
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
    /// Indexed by current level minus one, so entry 0 prices the step from level 1 to 2, and the
    /// matching ValueLvl entry is the stat that step grants.
    /// </summary>
    public int[] CostDamage;
    public int[] CostCadency;
    public int[] CostCapacity;

    public int[] DamageValueLvl;
    public float[] CadencyValueLvl;
    public int[] CapacityValueLvl;

    /// <summary>
    /// Levels start at 1 and are capped at 8 for damage and capacity and at 10 for cadency, the
    /// limits tested in CheckUpgradeable.
    /// </summary>
    public int DamageLevel = 1;
    public int CadencyLevel = 1;
    public int CapacityLevel = 1;
    public int ReloadSpeedLevel = 1;

    /// <summary>
    /// Recomputes buttons and labels each time the component is enabled, so the shop reflects
    /// points earned since it was last shown.
    /// </summary>
    void OnEnable()
    {
        CheckUpgradeable();
    }

    public void UpdatePointText()
    {
        PointText.text = "$" + GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points.ToString();
    }

    public void CheckUpgradeable()
    {
        // The cost array is read before the level cap is tested, so at level 8 this still reads
        // CostDamage[7]; the arrays need at least 8, 10 and 8 entries for damage, cadency and
        // capacity.
        if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points >= CostDamage[DamageLevel - 1] && DamageLevel < 8)
        {
            DamageUp.interactable = true;
            // Shows the current stat, the value the next level grants and its price; at level 1
            // with DamageAmount 10 it reads "10 > " followed by DamageValueLvl[0] and
            // CostDamage[0].
            DamageText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().DamageAmount.ToString() + " > " + DamageValueLvl[DamageLevel - 1].ToString() + " - $" + CostDamage[DamageLevel - 1].ToString();
        }
        else if (DamageLevel == 8)
        {
            DamageUp.interactable = false;
            DamageText.text = "Max. Level";
        }
        else if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points < CostDamage[DamageLevel - 1] && DamageLevel < 8)
        {
            // Reached only below the cap when the balance is short; it shows the same label as the
            // affordable case but disables the button.
            Debug.Log("Not Enough Cash Damage");
            DamageUp.interactable = false;
            DamageText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().DamageAmount.ToString() + " > " + DamageValueLvl[DamageLevel - 1].ToString() + " - $" + CostDamage[DamageLevel - 1].ToString();
        }

        if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points >= CostCadency[CadencyLevel - 1] && CadencyLevel < 10)
        {
            CadencyUp.interactable = true;
            CadencyText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().Cadency.ToString() + " > " + CadencyValueLvl[CadencyLevel - 1].ToString() + " - $" + CostCadency[CadencyLevel - 1].ToString();
        }
        else if (CadencyLevel == 10)
        {
            CadencyUp.interactable = false;
            CadencyText.text = "Max. Level";
        }
        else if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points < CostCadency[CadencyLevel - 1] && CadencyLevel < 10)
        {
            Debug.Log("Not Enough Cash Cadency");
            CadencyUp.interactable = false;
            CadencyText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().Cadency.ToString() + " > " + CadencyValueLvl[CadencyLevel - 1].ToString() + " - $" + CostCadency[CadencyLevel - 1].ToString();
        }

        if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points >= CostCapacity[CapacityLevel - 1] && CapacityLevel < 8)
        {
            CapacityUp.interactable = true;
            CapacityText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().CapacityPerCharger.ToString() + " > " + CapacityValueLvl[CapacityLevel - 1].ToString() + " - $" + CostCapacity[CapacityLevel - 1].ToString();
        }
        else if (CapacityLevel == 8)
        {
            CapacityUp.interactable = false;
            CapacityText.text = "Max. Level";
        }
        else if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points < CostCapacity[CapacityLevel - 1] && CapacityLevel < 8)
        {
            Debug.Log("Not Enough Cash Capacity");
            CapacityUp.interactable = false;
            CapacityText.text = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().CapacityPerCharger.ToString() + " > " + CapacityValueLvl[CapacityLevel - 1].ToString() + " - $" + CostCapacity[CapacityLevel - 1].ToString();
        }

        // Refills have fixed prices, 500 for ammo and 750 for health, that do not depend on any
        // level.
        if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points >= 500)
        {
            RefillAmmo.interactable = true;
        }
        else if(GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points < 500)
        {
            RefillAmmo.interactable = false;
        }

        if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points >= 750)
        {
            RefillHP.interactable = true;
        }
        else if (GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points < 750)
        {
            RefillHP.interactable = false;
        }

        UpdatePointText();
    }

    public void UpgradeDamage()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        // The level is raised first, so level - 2 points at the entry that was on display; level 1
        // becomes 2, CostDamage[0] is charged and DamageValueLvl[0] is applied.
        DamageLevel = DamageLevel + 1;
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points = GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points - CostDamage[DamageLevel - 2];
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().DamageAmount = DamageValueLvl[DamageLevel - 2];
        // Points was changed directly rather than through PointAdd, which would also raise
        // TotalPoints, so the manager's label is redrawn with PointUpdate.
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().PointUpdate();
        // Rerun so that the next level's price and the reduced balance decide which buttons stay
        // enabled.
        CheckUpgradeable();
    }

    public void UpgradeCadency()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        CadencyLevel = CadencyLevel + 1;
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points = GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points - CostCadency[CadencyLevel - 2];
        // Cadency is a float stat, taken from the float CadencyValueLvl array with the same level
        // - 2 offset.
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().Cadency = CadencyValueLvl[CadencyLevel - 2];
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().PointUpdate();
        CheckUpgradeable();
    }

    public void UpgradeCapacity()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        CapacityLevel = CapacityLevel + 1;
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points = GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points - CostCapacity[CapacityLevel - 2];
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().CapacityPerCharger = CapacityValueLvl[CapacityLevel - 2];
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().PointUpdate();
        CheckUpgradeable();
    }

    public void MRefillAmmo()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        // Fills the loaded bullets to CapacityPerCharger and passes 1 and 35 to GetItem, then
        // calls BulletsDefine, BulletLoadsDefine and UpdateBullets in that order.
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().Bullets = GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().CapacityPerCharger;
        GameObject.Find("[PlayerObject]").GetComponent<InventoryManager>().GetItem(1, 35);
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().BulletsDefine();
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().BulletLoadsDefine();
        GameObject.Find("[PlayerObject]").GetComponent<PlayerShooting>().UpdateBullets();
        // Charged after the refill steps, at the fixed 500 that CheckUpgradeable uses to enable
        // this button.
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points = GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points - 500;
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().PointUpdate();
        CheckUpgradeable();
    }

    public void MRefillHP()
    {
        GameObject.Find("[Box]").GetComponent<AudioSource>().Play();
        // Passes 3 and 1 to GetItem and then charges the fixed 750 checked for the RefillHP
        // button.
        GameObject.Find("[PlayerObject]").GetComponent<InventoryManager>().GetItem(3, 1);
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points = GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().Points - 750;
        GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().PointUpdate();
        CheckUpgradeable();
    }
}
