/*
 * Shows one mail entry in a list. setItem stores the invitation and builds the dated title, a
 * shortened first line of content and a cropped avatar sprite. A shared static field tracks the
 * selected entry, each entry can show or hide its delete toggle, and showContent passes the avatar
 * collection and invitation to the mail screen and marks the mail read.
 */
using UnityEngine;

public class MailItemScripts : MonoBehaviour {
		public static MailItemScripts currentSelect;
		public tk2dSlicedSprite bg, iconDelete;
		public tk2dSprite avatar;
		public tk2dTextMesh title, content;
		int widthIcon = 83;
		int heightIcon = 83;
		tk2dSpriteCollectionData avatarCollection;
		Texture2D texture;
		public bool isSelectDelete;
		Invitation itemMail;
		public GameObject newMail;
	// Use this for initialization
	void Start () {
			this.iconDelete.gameObject.SetActive(false);
			this.iconDelete.transform.parent.collider.enabled = this.isSelectDelete;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		void OnDestroy()
		{
		}
		public void setItem(Invitation item){
			this.itemMail = item;
			this.title.text = item.getInvitationTitle() + "  " + CardHeroManager.convertDateTimeFromDateTimeSecond(item.dateTime).ToString("dd-MM-yyyy H:mm:ss");
			this.newMail.gameObject.SetActive(item.state == 0);
			string[] _lineContends = item.getInvitationContent().Split('\n'); 
			int i = 0;
			for(i = 0; i < _lineContends.Length; i++){
				if(!_lineContends[i].Equals(string.Empty)){
					break;
				}
			}
			// The first non-empty line of the content is shown, and if every line is empty the
			// text is empty.
			string _lineContend = i < _lineContends.Length ? _lineContends[i] : string.Empty;
			// A line longer than 118 characters is cut to 114 and given " ...", so a 120-character
			// line is shown as 118 characters.
			if(_lineContend.Length > (36 * 3 + 10)){
				this.content.text = _lineContend.Substring(0, (36 * 3 + 6)) + " ...";
			}else{
				this.content.text = _lineContend;
			}

			try {
				int avatarId = item.senderAvatar;
				Rect r;
				// A negative id loads a default avatar from Resources named by its absolute value,
				// so -3 loads DefaultAvatar/3 and crops a fixed 105 by 106.4 area.
				if(avatarId < 0){
					avatarId = -avatarId;
					this.texture = Resources.Load("DefaultAvatar/" + avatarId) as Texture2D;
					texture.filterMode = FilterMode.Trilinear;
					texture.anisoLevel = 4;
					r = new Rect(0,0, 105, 106.4f);

				}else{
					var avatarUser = CardHeroManager.getAvatarUser(avatarId);
					 texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+avatarId, typeof(Texture2D)) as Texture2D;
					r = new Rect(0,(texture.height - texture.width)/2,texture.width, texture.width);
					
					// The crop rect is taken from the user's avatar position and size, scaled by
					// 3.33 across and 4.8 down.
					var _x = avatarUser.positionX*3.33f;
					var _y = avatarUser.positionY*4.8f;
					var _w = avatarUser.width*3.33f;
					var _h = avatarUser.height*4.8f;

					r = new Rect(_x,_y,_w,_h);
				}
				var pivot = new Vector2(r.width*0.5f, r.height*0.5f);
				tk2dSpriteCollectionSize ts = tk2dSpriteCollectionSize.ForTk2dCamera();
				ts.pixelsPerMeter = 1.0f;
				// Destroys the collection made by an earlier setItem call, so repeated calls keep
				// only one generated collection.
				if(avatarCollection != null) Destroy(avatarCollection.gameObject);
				this.avatarCollection = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(texture, ts, r, pivot);
				
				
				avatarCollection.transform.parent = this.transform;
				avatar.transform.localPosition = new Vector3(0,0,0.1f);
				this.avatar.SetSprite(this.avatarCollection, 0);
				// Scales the sprite to 83 by 83 units whatever the crop size, so a crop 105 wide
				// gets an x scale of about 0.79.
				this.avatar.transform.localScale = new Vector3((float)this.widthIcon/(r.width),(float)this.heightIcon/(r.height), 1f);
			} catch(System.Exception e){
				Debug.Log(e.ToString());
			}
		}
		public Invitation getItem(){
			return this.itemMail;
		}
		public void setSelect(){
			// Only one entry is selected at a time, and the previous one is told to drop its
			// border first.
			if(MailItemScripts.currentSelect != null){
				MailItemScripts.currentSelect.setBoder(false);
			}
			MailItemScripts.currentSelect = this;
			setBoder(true);
		}

		public void setBoder(bool select){
		}

		public void selectDelete(){
			// Toggling does nothing while the delete icon is hidden.
			if(!this.iconDelete.gameObject.activeSelf) return;
			this.isSelectDelete = !this.isSelectDelete;
			if(this.isSelectDelete){
				this.iconDelete.SetSprite("chon");
			}else{
				this.iconDelete.SetSprite("kochon");
			}
		}

		public void setSelectDelete(bool show){
			this.iconDelete.transform.parent.collider.enabled = show;
			this.iconDelete.gameObject.SetActive(show);
			// Hiding the toggle also clears any pending delete mark and resets its sprite.
			if(!show){
				this.isSelectDelete = false;
				this.iconDelete.SetSprite("kochon");
			} 
		}
		
		public void showContent(){
			MailScreen.Instance.showMailContent(avatarCollection, this.itemMail);
			// State 1 marks the mail read, and setItem shows the new-mail marker only for state 0.
			this.itemMail.state = 1;
			this.newMail.gameObject.SetActive(false);
		}
}
