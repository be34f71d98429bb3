/*
 * Shows one icon per modified stat in a row of sprite slots, packed from the left.
 * currentIconSlotIndex counts the slots in use and so is the next free one, while displayedIcons
 * maps each shown stat to its slot. DisplayStatModifierIcon adds, swaps or removes an icon as the
 * stage changes, with stage 0 meaning no icon.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatusIconManager : MonoBehaviour
{
    private int currentIconSlotIndex = 0;

    private Dictionary<StatModifier.Stat, SpriteRenderer> displayedIcons = new Dictionary<StatModifier.Stat, SpriteRenderer>();
    public List<SpriteRenderer> iconsSlots;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DisplayStatModifierIcon(StatModifier.Stat stat, int stage) {
        if(displayedIcons.ContainsKey(stat)) {
            ReplaceIcon(stat, stage);
        }
        else {
            AddIcon(stat, stage);
        }
    }

    private Sprite GetIconSprite(StatModifier.Stat stat, int stage) {
        // Loads for example Sprites/FightInterface/StatusIcons/ATTACK/-1 from Resources.
        return Resources.Load<Sprite>("Sprites/FightInterface/StatusIcons/" + stat.ToString() + "/" + stage.ToString());
    }

    private void AddIcon(StatModifier.Stat stat, int stage) {
        if(stage == 0) return;
        this.iconsSlots[this.currentIconSlotIndex].sprite = GetIconSprite(stat, stage);
        this.displayedIcons[stat] = this.iconsSlots[this.currentIconSlotIndex];
        this.currentIconSlotIndex++;
    }

    private void ReplaceIcon(StatModifier.Stat stat, int stage) {
        if(stage == 0) {
            RemoveIcon(stat);
        }
        else {
            this.displayedIcons[stat].sprite = GetIconSprite(stat, stage);
        }
    }

    private void RemoveIcon(StatModifier.Stat stat) {
        // Closes the gap: with ATTACK in slot 0 and DEFENSE in slot 1, removing ATTACK copies slot
        // 1's sprite into slot 0, repoints DEFENSE to slot 0 and clears slot 1.
        this.currentIconSlotIndex--;
        int i = 0;
        while(this.iconsSlots[i] != this.displayedIcons[stat]) i++;
        while(i < this.currentIconSlotIndex) {
            this.iconsSlots[i].sprite = this.iconsSlots[i+1].sprite;
            // The stat shown in the next slot now lives in this one.
            foreach(StatModifier.Stat movedStat in new List<StatModifier.Stat>(this.displayedIcons.Keys)) {
                if(this.displayedIcons[movedStat] == this.iconsSlots[i+1]) this.displayedIcons[movedStat] = this.iconsSlots[i];
            }
            i++;
        }
        this.iconsSlots[this.currentIconSlotIndex].sprite = null;
        this.displayedIcons.Remove(stat);
    }

}
