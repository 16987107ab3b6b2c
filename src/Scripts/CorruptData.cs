/*
 * Restarts the data loading process when requested, then dismisses this panel.
 */
using UnityEngine;

public class CorruptData : BasePanel {

    public void RestartPressed()
    {
        DataManager.Instance.RestartLoadProcess();
        Dismiss();
    }

}
