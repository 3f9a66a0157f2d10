/*
 * Shows one level reward with a claimed badge and a greyed icon, and claims it through
 * AssassinScreen when clicked.
 */
using UnityEngine;

public class ItemAssassinGame : MonoBehaviour {
    public tk2dUIItem button;
    public int level;
    public GameObject daNhan;
    public bool _daNhan;
    public bool _isReceiveAvaiable;
    public tk2dSprite icon;

	public void Show (bool _daNhan, bool _isReceiveAvaiable) {
        this._daNhan = _daNhan;
        this._isReceiveAvaiable = _isReceiveAvaiable;
        daNhan.SetActive(_daNhan);
        button.enabled = !_daNhan;
        // Grey means neither claimed nor yet available; claimed items stay white but their button
        // is disabled.
        if (!_daNhan && !_isReceiveAvaiable)
        {
            icon.color = Color.gray;
        }
        else
        {
            icon.color = Color.white;
        }
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

    private void On_Click()
    {
        // Nhan runs only for a reward that is unclaimed and available.
        if (!_daNhan)
        {
            if (_isReceiveAvaiable)
            {
                AssassinScreen.Instance.Nhan(level);
            }
        }
    }
}
