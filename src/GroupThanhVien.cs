/*
 * Fills a fixed row of four member slots from clan members or applicants, hiding the slots that
 * have no entry.
 */
using UnityEngine;

public class GroupThanhVien : MonoBehaviour {
    public ThanhVienGame[] listThanhVien;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetListThanhVien(ClanMember[] listClanMember)
    {
        // Exactly four slots are handled; e.g. two members fill slots 0 and 1 and hide slots 2 and
        // 3, while entries past the fourth are not shown.
        for (int i = 0; i < 4; i++)
        {
            if (i < listClanMember.Length)
            {
                listThanhVien[i].SetThanhVien(listClanMember[i]);
                // Post 1, 2 and 3 tint the name red, yellow and cyan; any other post leaves the
                // colour as it was.
                if (listClanMember[i].post == 1)
                {
                    listThanhVien[i].nameLabel.color = Color.red;
                }
                else if (listClanMember[i].post == 2)
                {
                    listThanhVien[i].nameLabel.color = Color.yellow;
                }
                else if (listClanMember[i].post == 3)
                {
                    listThanhVien[i].nameLabel.color = Color.cyan;
                }
            }
            else
            {
                listThanhVien[i].gameObject.SetActive(false);
            }
            
        }
    }
    public void SetListThanhVien(ClanApplicant[] listClanApplicant)
    {
        for (int i = 0; i < 4; i++)
        {
            if (i < listClanApplicant.Length)
            {
                listThanhVien[i].SetThanhVien(listClanApplicant[i]);
            }
            else
            {
                listThanhVien[i].gameObject.SetActive(false);
            }

        }
    }
}
