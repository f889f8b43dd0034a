/*
 * On enable, shows its object only when the current gameplay mode is time attack.
 */
using UnityEngine;

public class SummaryControler : MonoBehaviour 
{
public GameObject OnTimeAtackObject;

void OnEnable()
{
OnTimeAtackObject.SetActive(SingletonBehaviour<GameplayManager>.Instance.type==GameplayManager.GameplayMode.TIME_ATACK);
}

}
