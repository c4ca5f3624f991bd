/*
 * Handles one button of the build panel and its slide animation. Init wires the click and finds
 * the CountDownBtn child. Update slides the button vertically according to BodyStr. Onclick acts
 * on the shared UiManager._Instance.OptForObject according to Type: confirm placement or a move,
 * delete, rotate, or start a countdown. Placed buildings live in playerdata.PlayerArchitecture and
 * are found by Id plus an exact match of x, y and z against the object's BuilPos, so BuilPos must
 * keep holding the stored coordinates. Each branch that changes that list saves through
 * Tools.UpdateAccount, and IsBuyOK raises the storage counts for a newly built object.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Init must run before the first click, since it registers Onclick and fills CountDownBtn. Nothing
/// in this class assigns Type, and BodyStr is only ever reset to 0 here.
/// </summary>
public class BodyBtnItem : MonoBehaviour
{

    public Button Btn;
    public int str;
    /// <summary>
    /// Selects what Onclick does: 1 confirms placement or a move, 2 deletes, 3 rotates by 90
    /// degrees, 4 starts a countdown. Any other value only clears isMouseDown.
    /// </summary>
    public int Type;
    /// <summary>
    /// Slide state read every frame by Update: 1 moves toward y 132, 2 moves toward y -131, and any
    /// other value leaves the button still. Update sets it back to 0 on arrival.
    /// </summary>
    public int BodyStr;
    /// <summary>
    /// Filled by Init from the child of the same name. Type 4 hands it to the selected object and
    /// shows it.
    /// </summary>
    public Button CountDownBtn;
    /// <summary>
    /// Uses the Button on this same GameObject, so the component must sit on a Button.
    /// </summary>
    public void Init()
    {
        Btn = transform.GetComponent<Button>();
        Btn.onClick.AddListener(Onclick);
        // If no child is named CountDownBtn, Find returns null and the GetComponent call throws,
        // so the hierarchy must contain it.
        CountDownBtn = transform.Find("CountDownBtn").GetComponent<Button>();
    }
   
    /// <summary>
    /// Runs every frame but moves only while BodyStr is 1 or 2. x and z are kept and only the world
    /// y changes.
    /// </summary>
    void Update()
    {
        if (BodyStr == 1)
        {
            Vector3 Pos = new Vector3(transform.position.x, 132f, transform.position.z);
            // At 1000 units per second and 60 frames per second a step is about 16.7 units, so
            // sliding from y -131 to 132 (263 units) takes roughly 0.26 s.
            transform.position = Vector3.MoveTowards(transform.position, Pos, 1000f * Time.deltaTime);
            // MoveTowards never overshoots, so the 2-unit tolerance is always reached and ends the
            // slide.
            if (Vector3.Distance(transform.position, Pos) <= 2)
            {
                BodyStr = 0;
                return;
            }
        }
        else if (BodyStr == 2)
        {
            Vector3 Pos = new Vector3(transform.position.x, -131f, transform.position.z);
            // This is the downward slide. Its arrival also hands control back to the build panel.
            transform.position = Vector3.MoveTowards(transform.position, Pos, 1000f * Time.deltaTime);
            if (Vector3.Distance(transform.position, Pos) <= 2)
            {
                // Re-enables the build buttons and sets isMouseDown true again, undoing what
                // Onclick cleared. It then restores the selected object through MaterColorEntity
                // and deselects it.
                UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnTrue();
                UiManager._Instance.BuildPanelManager.BuildPanelview.isMouseDown = true;
                if (UiManager._Instance.OptForObject != null)
                {
                    Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                    UiManager._Instance.OptForObject = null;
                }
                BodyStr = 0;
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke("GuideR", 1f) in Onclick, so renaming it breaks that delayed
    /// call without a compile error.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }

    /// <summary>
    /// Types 1 to 3 read OptForObject without a null check, so an object must be selected before
    /// those buttons are clicked. Type 4 also writes to it.
    /// </summary>
    public void Onclick()
    {
        // Cleared for every Type. Only the end of Update's downward slide sets it back to true.
        UiManager._Instance.BuildPanelManager.BuildPanelview.isMouseDown = false;
        if (Type == 1)
        {
            // A red BuildingSize renderer marks a spot where the object may not stand. Nothing is
            // saved, and the method returns with the object still selected.
            if(UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuildingSize.GetComponent<BuildingSize>().GetComponent<Renderer>().material.color == Color.red)
            {
                // Shows a fixed hint text.
                Tools.HinPanel("该位置不能放置");
                // For an object that is already saved (its Id and BuilPos match a record), snaps
                // its parent back to BuilPos. A new object stays where it was dropped.
                for (int i= 0;i< UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    if(UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].x == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x)
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y)
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z))
                    {
                        UiManager._Instance.OptForObject.transform.parent.localPosition = new Vector3(UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x, UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y, UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z);
                        return;
                    }
                }
                return;
            }
            // BuilInt 1 takes the new-building path. Any other value treats the object as already
            // saved and moves its record.
            if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilInt != 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].x == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x)
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y)
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z))
                    {
                        // The record and BuilPos both take the parent's localPosition, so they
                        // stay equal and the next move, rotate or delete can find this record
                        // again.
                        UiManager._Instance.playerdata.PlayerArchitecture[i].x = UiManager._Instance.OptForObject.transform.parent.localPosition.x;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].y = UiManager._Instance.OptForObject.transform.parent.localPosition.y;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].z = UiManager._Instance.OptForObject.transform.parent.localPosition.z;
                        UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x = UiManager._Instance.OptForObject.transform.parent.localPosition.x;
                        UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y = UiManager._Instance.OptForObject.transform.parent.localPosition.y;
                        UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z = UiManager._Instance.OptForObject.transform.parent.localPosition.z;
                        // The break means only the first record with that Id and position is
                        // updated.
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        break;
                    }
                }
            }
            else
            {
                //建造
                if (!Tools.PlayerDeduct(UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id))
                {
                    // When Tools.PlayerDeduct(Id) returns false, shows hint 524 and returns before
                    // IsBuyOK or any record is added, keeping the object selected.
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }

                // Storage counts go up before the record exists, and IsBuyOK saves on its own.
                IsBuyOK();

                // The new record takes the parent's world position and eulerAngles. Later lookups
                // compare record x, y, z exactly with BuilPos, which is set just below from
                // localPosition.
                Architecture Ar = new Architecture();
                Ar.ID = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id;
                Ar.x = UiManager._Instance.OptForObject.transform.parent.position.x;
                Ar.y = UiManager._Instance.OptForObject.transform.parent.position.y;
                Ar.z = UiManager._Instance.OptForObject.transform.parent.position.z;
                Ar.Rotx = UiManager._Instance.OptForObject.transform.parent.eulerAngles.x;
                Ar.Roty = UiManager._Instance.OptForObject.transform.parent.eulerAngles.y;
                Ar.Rotz = UiManager._Instance.OptForObject.transform.parent.eulerAngles.z;
                Ar.Grid = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Grid;
                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos = UiManager._Instance.OptForObject.transform.parent.localPosition;

                // Only now does the building join the saved list that the other branches search.
                UiManager._Instance.playerdata.PlayerArchitecture.Add(Ar);
                // Marks AtPresentObj, not OptForObject, as placed (BuilInt 0, isNo true), so
                // AtPresentObj must be set on this path.
                UiManager._Instance.AtPresentObj.GetComponent<ObjectControlManager>().BuilInt = 0;
                UiManager._Instance.AtPresentObj.GetComponent<ObjectControlManager>().isNo = true;
                // Looks only at the guide entry whose Id equals the current GuideId and stops
                // there, whether or not it applies.
                for (int i = 0; i < DataManager._Instance.guide.Count; i++)
                {
                    if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                    {
                        // Type 5 guide steps count buildings whose ID equals ObjId. For example,
                        // with Par 3, the third matching build makes GuidePar 3 and completes the
                        // step.
                        if (DataManager._Instance.guide[i].Type == 5 && Ar.ID == DataManager._Instance.guide[i].ObjId)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar++;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                            {
                                // Completing the step shows hint 619, resets the counter, moves to
                                // the next GuideId, and refreshes the diary one second later
                                // through GuideR.
                                Tools.HinPanel(Tools.StrHin(619));
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId++;
                                Invoke("GuideR", 1f);
                            }
                        }
                        break;
                    }
                }
            }

         
            // Saves for both the move and the build path.
            Tools.UpdateAccount(DataManager._Instance.Curret);
            UiManager._Instance.AtPresentObj = null;
            UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = false;
            UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
            // Leaves build mode: AtPresentObj is cleared, the build buttons are hidden through
            // BtnFalse, and the main camera's ScaleAndMove.istrue is turned off.
            Camera.main.GetComponent<ScaleAndMove>().istrue = false;
            UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;

            // Deselects the object: its go goes to MainPanelctrl.Temp, the Building mesh is
            // hidden, isTarget is cleared and its colours are restored.
            if (UiManager._Instance.OptForObject != null)
            {           
                UiManager._Instance.MainPanelManager.MainPanelctrl.Temp = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().go;
                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Building.GetComponent<MeshRenderer>().enabled = false;
                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = false;
                Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                UiManager._Instance.OptForObject = null;
            }

            if (UiManager._Instance.AtPresentObj != null)
            {
                Destroy(UiManager._Instance.AtPresentObj.transform.parent.gameObject);
            }

            return;
        }
        if(Type == 2)
        {
            // Response is cleared before any check, so it stays false even when no record is
            // found.
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Response = false;
            // An object that has not been saved yet (BuilInt 1) is handed to Tools.BuilBtnBack
            // instead of searching the list.
            if(UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilInt != 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].x == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x)
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y)
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z))
                    {
                        // If no record matches, nothing is removed and build mode stays on.
                        Debug.Log("进入删除");
                      
                        // Uses only the first item whose ObjectId equals the building's ID to
                        // decide which storage counts to lower.
                        for (int k = 0; k < DataManager._Instance.item.Count; k++)
                        {
                            if (DataManager._Instance.item[k].ObjectId == UiManager._Instance.playerdata.PlayerArchitecture[i].ID)
                            {
                                // Item Type 0 has no type count. A positive Type lowers the
                                // PlayerTypeStorageNumber entry with that Id.
                                if (DataManager._Instance.item[k].Type > 0)
                                {
                                    for (int j = 0; j < UiManager._Instance.playerdata.PlayerTypeStorageNumber.Count; j++)
                                    {
                                        if (UiManager._Instance.playerdata.PlayerTypeStorageNumber[j].Id == DataManager._Instance.item[k].Type)
                                        {
                                            // Counts are floored at zero: 1 becomes 0, and 0 stays
                                            // 0.
                                            if (UiManager._Instance.playerdata.PlayerTypeStorageNumber[j].Number > 0)
                                            {
                                                UiManager._Instance.playerdata.PlayerTypeStorageNumber[j].Number = UiManager._Instance.playerdata.PlayerTypeStorageNumber[j].Number - 1;
                                            }
                                            break;
                                        }
                                    }
                                }
                                // Lowers the per-item count keyed by the item's Id, with the same
                                // floor at zero.
                                for (int j = 0; j < UiManager._Instance.playerdata.PlayerStorageNumber.Count; j++)
                                {
                                    if (DataManager._Instance.item[k].Id == UiManager._Instance.playerdata.PlayerStorageNumber[j].Id)
                                    {
                                        if (UiManager._Instance.playerdata.PlayerStorageNumber[j].Number > 0)
                                        {
                                            UiManager._Instance.playerdata.PlayerStorageNumber[j].Number = UiManager._Instance.playerdata.PlayerStorageNumber[j].Number - 1;
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        // The loop breaks right after this Remove, so the shifted indices are
                        // never read.
                        UiManager._Instance.playerdata.PlayerArchitecture.Remove(UiManager._Instance.playerdata.PlayerArchitecture[i]);
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = false;
                        UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
                        Camera.main.GetComponent<ScaleAndMove>().istrue = false;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;

                        if (UiManager._Instance.OptForObject != null)
                        {
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Temp = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().go;
                            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Building.GetComponent<MeshRenderer>().enabled = false;
                            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = false;
                            Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                            // Unity destroys the parent at the end of the frame. The reference is
                            // cleared right after so nothing else uses it.
                            Destroy(UiManager._Instance.OptForObject.transform.parent.gameObject);
                            UiManager._Instance.OptForObject = null;
                        }

                        if (UiManager._Instance.AtPresentObj != null)
                        {
                            Destroy(UiManager._Instance.AtPresentObj.transform.parent.gameObject);
                        }

                        break;
                    }
                }
            }
            else
            {
                Tools.BuilBtnBack();
            }
            // Logged for both the saved and the unsaved path, even when nothing was removed.
            Debug.Log("删除自身完毕！");
            return;
        }
        if(Type == 3)
        {
            // Rotate with an axis and angle turns around the parent's own up axis by 90 degrees
            // per click.
            UiManager._Instance.OptForObject.transform.parent.Rotate(Vector3.up, 90);
            // Called after the turn, so it sees the new orientation.
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().AttackPoint();
            if(UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilInt != 1)
            {
                // Has no break, so every record matching Id and BuilPos gets the new angles.
                // eulerAngles stays within 0 to 360, so a Roty of 270 reads back as about 0 after
                // a click.
                for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Id
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].x == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.x)
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].y == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.y)
                        && (UiManager._Instance.playerdata.PlayerArchitecture[i].z == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos.z))
                    {
                        UiManager._Instance.playerdata.PlayerArchitecture[i].Rotx = UiManager._Instance.OptForObject.transform.parent.eulerAngles.x;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].Roty = UiManager._Instance.OptForObject.transform.parent.eulerAngles.y;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].Rotz = UiManager._Instance.OptForObject.transform.parent.eulerAngles.z;
                    }
                }
            }

            // Saves even for an unsaved object, whose rotation is then only picked up by the build
            // path later.
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }

        // Flags the object for a countdown and gives it this button's CountDownBtn, which becomes
        // visible.
        if (Type == 4)
        {
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isClock = true;
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().CountDownBtn = CountDownBtn;
            CountDownBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Adds one to the player's count for the built item, creating an entry with Number 1 if none
    /// exists. For example, the first build of an item makes its entry 1 and the second makes it 2.
    /// </summary>
    void IsBuyOK()
    {
        bool NoTRue = false;
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerStorageNumber.Count; i++)
        {
            // Only the first entry with that ItemId is raised. The flag records whether one was
            // found.
            if (UiManager._Instance.playerdata.PlayerStorageNumber[i].Id == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemId)
            {
                UiManager._Instance.playerdata.PlayerStorageNumber[i].Number = UiManager._Instance.playerdata.PlayerStorageNumber[i].Number + 1;
                NoTRue = true;
                break;
            }
        }
        if (!NoTRue)
        {
            StorageNumber E = new StorageNumber();
            E.Id = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemId;
            E.Number = 1;
            UiManager._Instance.playerdata.PlayerStorageNumber.Add(E);
        }

        // ItemType 0 means no type count is kept. Any other value is counted the same way in
        // PlayerTypeStorageNumber.
        if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemType != 0)
        {
            bool NoTow = false;
            for (int i = 0; i < UiManager._Instance.playerdata.PlayerTypeStorageNumber.Count; i++)
            {
                if (UiManager._Instance.playerdata.PlayerTypeStorageNumber[i].Id == UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemType)
                {
                    UiManager._Instance.playerdata.PlayerTypeStorageNumber[i].Number = UiManager._Instance.playerdata.PlayerTypeStorageNumber[i].Number + 1;
                    NoTow = true;
                    break;
                }
            }
            if (!NoTow)
            {
                TypeStorageNumber E = new TypeStorageNumber();
                E.Id = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().ItemType;
                E.Number = 1;
                UiManager._Instance.playerdata.PlayerTypeStorageNumber.Add(E);
            }
        }

        Tools.UpdateAccount(DataManager._Instance.Curret);
        // Saves and then has the build panel redraw through ShowRe.
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.ShowRe();
    }
}
