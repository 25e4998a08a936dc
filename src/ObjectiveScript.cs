/*
 * Shows the objective panel for the current level. Start lays out and sizes the texts relative to
 * the screen width, and scales three GUITextures from a 1280x800 design page. It then shows this
 * panel, hides OtherObj, and fills the destination, XP requirement and time from
 * LevelSelection1.level. While the mouse is held over the active continue button, Update swaps the
 * two objects, handing control to whatever OtherObj holds.
 */
using UnityEngine;

public class ObjectiveScript : MonoBehaviour {
    public GameObject ThisGameObj, OtherObj;
    public GUITexture BlackBg, ObjBg, ContinueBtn;
    public GUIText Dest, TimeText, Stations, XpReq, Levelno, Objective, Objective1;
    /// <summary>
    /// Design page size in pixels. GuiTextureSizer divides every texture size by these to get a
    /// fraction of the real screen.
    /// </summary>
    float buildTexPageWidth=1280f , buildTexPageHeight=800f;
	// Use this for initialization
	void Start () {
        // With an upper-center anchor, the two-line destination text set below grows downward from
        // its position instead of spreading around it.
        Dest.GetComponent<GUIText>().anchor = TextAnchor.UpperCenter;
        Dest.GetComponent<GUIText>().alignment= TextAlignment.Center;
        Dest.fontSize = Screen.width / 40;
         Dest.gameObject.transform.localPosition = new Vector3(0.63f, 0.61f, 28f);
         TimeText.gameObject.transform.localPosition= new Vector3(0.3f, 0.35f, 28f);
         Stations.gameObject.transform.localPosition = new Vector3(0.5f, 0.35f, 28f);
         XpReq.gameObject.transform.localPosition =new Vector3(0.67f, 0.35f, 28f);
         // Integer division: a 1280-pixel-wide screen gives font size 42 here and 25 for the
         // width/50 texts.
         TimeText.fontSize = Screen.width / 30;
         Stations.fontSize = Screen.width / 30;
         XpReq.fontSize = Screen.width / 30;
         Levelno.fontSize = Screen.width / 30;
         // Only the number changes. The leading ": " follows a label that the scene itself
         // supplies.
         Levelno.text = ": " + LevelSelection1.level;
        Objective.text = " : Pick up & drop the passengers to";
        Objective.fontSize = Screen.width / 50;
        Objective1.text = "their respective destination.";
        Objective1.fontSize = Screen.width / 50;
		GuiTextureSizer(BlackBg, buildTexPageWidth, buildTexPageHeight);
		// On a 1920x1200 screen the objective background becomes 1161 by 885 pixels (774/1280 and
		// 590/800 of the screen). The offset is always 0,0.
		GuiTextureSizer(ObjBg, 774f, 590f);
		GuiTextureSizer(ContinueBtn, 224f, 84f);
        // Panel state starts with this object shown and OtherObj hidden; Update reverses it.
        ThisGameObj.gameObject.SetActive(true);
        OtherObj.gameObject.SetActive(false);
        // Levels outside 1 to 21 match no case, so the destination, XP and time texts keep their
        // scene values.
        switch (LevelSelection1.level)
        {
            case 1:
                // The newline puts the country on a second line under the place name.
                Dest.text = "Bania Balnca" + "\n" + "(Argentina)";
                XpReq.text = "100";
                // int and string concatenate left to right, and 00 is written as "0", so this reads
                // "2:50"; level 8 gives "10:50".
                TimeText.text = 2+ ":" + 5 + "" + 00;
            break;

            case 2:
                Dest.text = "San Gregorio depolanco" + "\n" + "(Uruguay)";
                XpReq.text = "100";
                // Reads "3:20" by the same concatenation as in level 1.
                TimeText.text = 3+ ":" + 2 + "" + 00;
            break;

            case 3:
                Dest.text = "Rio de Janerio" + "\n" + "(Brazil)";
                XpReq.text = "500";
                TimeText.text = 7+ ":" + 3 + "" + 00;
            break;

            case 4:
                Dest.text = "State Of Mato Grossodossul" + "\n" + "(Brazil)";
                XpReq.text = "720";
                TimeText.text = 8+ ":" + 2 + "" + 00;
	        break;

            case 5:
                Dest.text = "Cochabamba" + "\n" + "(Bolivia)";
                XpReq.text = "500";
                TimeText.text = 7+ ":" + 3 + "" + 00;
            break;

            case 6:
                Dest.text = "Urubamba" + "\n" + "(Peru)";
                XpReq.text = "350";
                TimeText.text = 7+ ":" + 0 + "" + 00;
            break;

            case 7:
                Dest.text = "Bogota" + "\n" + "(Colombia)";
                XpReq.text = "500";
                TimeText.text = 9+ ":" + 1 + "" + 00;
            break;

            case 8:
                Dest.text = "Managua" + "\n" + "(Nicaragua)";
                XpReq.text = "700";
                TimeText.text = 10+ ":" + 5 + "" + 00;
            break;

            case 9:
                Dest.text = "platforma devenus" + "\n" + "(Mexico)";
                XpReq.text = "620";
                TimeText.text = 8+ ":" + 0 + "" + 00;
            break;

            case 10:
                Dest.text = "Orlando" + "\n" + "(Florida)";
                XpReq.text = "350";
                TimeText.text = 7+ ":" + 0 + "" + 00;
            break;

            case 11:
                Dest.text = "Madrid" + "\n" + "(Spain)";
                XpReq.text = "400";
                TimeText.text = 7+ ":" + 2 + "" + 00;
            break;

            case 12:
                Dest.text = "Pizza Del Colosseo" + "\n" + "(Italy)";
                XpReq.text = "520";
                TimeText.text = 6+ ":" + 4 + "" + 00;
            break;

            case 13:
                Dest.text = "Larissa Balnca" + "\n" + "(Greece)";
                XpReq.text = "500";
                TimeText.text = 7+ ":" + 0 + "" + 00;
            break;

            case 14:
                Dest.text = "Konya" + "\n" + "(Turkey)";
                XpReq.text = "500";
                TimeText.text = 7+ ":" + 0 + "" + 00;
            break;

            case 15:
                Dest.text = "Petra" + "\n" + "(Jordan)";
                XpReq.text = "400";
                TimeText.text = 6+ ":" + 0 + "" + 00;
            break;

            case 16:
                Dest.text = "Baghdad" + "\n" + "(Iraq)";
                XpReq.text = "430";
                TimeText.text = 6+ ":" + 0 + "" + 00;
            break;

            case 17:
                Dest.text = "Kerman" + "\n" + "(iran)";
                XpReq.text = "600";
                TimeText.text = 6+ ":" + 0 + "" + 00;
            break;

            case 18:
                Dest.text = "New Delhi" + "\n" + "(India)";
                XpReq.text = "710";
                TimeText.text = 8+ ":" + 2 + "" + 00;
            break;

            case 19:
                Dest.text = "Katmandu" + "\n" + "(Nepal)";
                XpReq.text = "700";
                TimeText.text = 10+ ":" + 5 + "" + 00;
            break;

            case 20:
                Dest.text = "Shuozhou" + "\n" + "(China)";
                XpReq.text = "350";
                TimeText.text = 5+ ":" + 5 + "" + 00;
            break;

            case 21:
                Dest.text = "Beijing " + "\n" + "(China)";
                XpReq.text = "710";
                TimeText.text = 10+ ":" + 5 + "" + 00;
            break;
        }
	}
	
	// Update is called once per frame
	void Update () {

        // GetMouseButton stays true while the button is held, so the swap also happens if the
        // press starts elsewhere and is dragged onto the button.
        if (Input.GetMouseButton(0))
        {
            // isActiveAndEnabled keeps a hidden or disabled button from answering taps.
            if(ContinueBtn.GetScreenRect().Contains(Input.mousePosition) && ContinueBtn.isActiveAndEnabled)
            {
                ThisGameObj.gameObject.SetActive(false);
                OtherObj.gameObject.SetActive(true);
            }
        }
	}
    /// <summary>
    /// Sets a size proportional to the screen, keeping the design ratio of width to height only
    /// when the screen is also 16:10.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
