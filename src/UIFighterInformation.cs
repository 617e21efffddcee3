/*
 * Shows a fighter's attack range, health text and health bar in a panel whose children are
 * switched on or off together. Start registers the static Instance, collects the child objects and
 * force-hides them, so Show or Hide calls before then do nothing. Show always redraws, even while
 * already visible, and then places the panel 0.9 units above its parent.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIFighterInformation : MonoBehaviour
{
    public static UIFighterInformation Instance;
    
    #region Instance
    public static bool Visible { // read-only
        get; private set;
    }
    #endregion
    
    private List<GameObject> Children;
    
    public UILabel Details;
    public UISlider HealthBar;
    
    public static void Hide(bool force = false)
    {
        if(!Instance) {
            return;
        }
        
        // force skips the Visible check, so Start can hide children that are active in the scene
        // while Visible is still false.
        if(Visible || force)
        {
            Instance.Children.ForEach((c) => c.SetActiveRecursively(false));
            Visible = false;
        }
    }
    
    public static void Show(FighterBase fighter)
    {
        if(!Instance)
        {
            return;
        }
        
        float healthPercent = 0.0f;
        // The ratio can exceed 1 when health is above default, for example 150/100 gives 1.5.
        healthPercent = (float)((float)fighter.Health / (float)fighter.DefaultHealth);
        
        Instance.HealthBar.sliderValue = healthPercent;
        
        Instance.Details.text = string.Format("Attack Strength: {0}-{1}{2}", fighter.DamageLow, fighter.DamageHigh, Environment.NewLine);
        Instance.Details.text += string.Format("Health: {0}/{1}", fighter.Health, fighter.DefaultHealth);
        
        Visible = true;
        Instance.Children.ForEach((c) => c.SetActiveRecursively(true));
        
        float y = Instance.transform.parent.position.y;
        if(fighter.MyTile.Owner == Players.Left)
        {
            y += 0.9f;
        }
        else
        {
            y += 0.9f;
        }
        
        Instance.transform.position = new Vector3(Instance.transform.position.x, y, Instance.transform.position.z);
        
    }
    
    private void RefreshChildrenList()
    {
        Children = new List<GameObject>();
        if(this.transform)
        {
            foreach(Transform child in this.transform)
            {
                if(child == this.transform)
                {
                    continue;
                }
                
                Children.Add(child.gameObject);
            }
        }
    }
    
	void Start ()
    {
        Instance = this;
        RefreshChildrenList();
        Hide(true);
	}
}
