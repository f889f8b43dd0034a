/*
 * Decides, when a continue-menu step comes up, whether this object is shown or skipped. Default
 * items always show. Achievement, more-games and qualification items show only when their
 * condition holds; otherwise the sibling ContinueMenuControler moves on with Next and the method
 * returns. Every path that isn't skipped ends with SelfEventDisp on that controller.
 */
using UnityEngine;
using Stuff;

public class ObjectOfContinueMenu : MonoBehaviour
{
    private ContinueMenuControler _continueMenuControler;
    /// <summary>
    /// Found among sibling objects on first use, then cached.
    /// </summary>
    ContinueMenuControler continueMenuControler
    {
        get
        {
            if (_continueMenuControler == null)
                _continueMenuControler = HierarchyUtilities.Get_From_Brotherhood<ContinueMenuControler>(gameObject);
            return _continueMenuControler;
        }
    }
	public NotificationTypeInMenu type = NotificationTypeInMenu.DEFAULT;
	
	public virtual void TurnOn()
	{
        Debug.Log("NOTIFICATION " + type);
		if (type == NotificationTypeInMenu.DEFAULT)
		{
			gameObject.SetActive(true);
		}
		
		if (type == NotificationTypeInMenu.ACHIEVEMENT_IS_COMPLETED)
		{
            // The achievement note shows only while timeShift is below 5; otherwise this step is
            // skipped.
            if (TimeControler.timeShift < 5f)
            {
                gameObject.SetActive(true);
            }
            else
            {
                continueMenuControler.Next();
                return;
            }
            
		}
        if (type == NotificationTypeInMenu.MOREGAMES)
        {
            if (GameSettings.SHOW_MOREGAMES_AFTER_GAMEPLAY)
            {
                gameObject.SetActive(true);
            }
            else
            {
                continueMenuControler.Next();
                return;
            }
        }
        if (type == NotificationTypeInMenu.QUALIFICATION)
        {
            Season _SeasonQualificated = null;
            // Consumes the notification on every season with a new qualification; the last such
            // season in list order is the one kept.
            SingletonBehaviour<LevelsManager>.Instance.seasons.ForEach(delegate(Season obj)
            {
                if (obj.NewQualification)
                {
                    obj.ConsumeNotification_Qualification();
                    _SeasonQualificated = obj;
                }
            });
            if (_SeasonQualificated == null)
            {
                continueMenuControler.Next();
                return;
            }
            gameObject.SetActive(true);
        }
        continueMenuControler.SelfEventDisp();
	}
	
}
