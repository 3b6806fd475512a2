/*
 * Player level stats numbered from 0 in declared order; eMax equals 12, the number of stats
 * declared before it.
 */
using UnityEngine;

public enum PlayerLevelType
{
    eArrowSpeed,
    eHeartCount,
    eItemSlotCount,
    ePowerShotChargeSpeed,
    eMapScrollRocketSpeed,
    eItemFre_Poison,
    eItemFre_Life,
    eItemFre_Boom,
    eItemFre_Shield,
    eItemFre_TimeStop,
    eItemFre_OneKill_Three,
    eItemFre_OneKill_Five,
    eMax,
}
