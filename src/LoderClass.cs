/*
 * Builds one of three motorcycle models and its rider from a BikeObject description and shows it
 * in the scene, both in menu screens and at the start of a run. Start picks where the description
 * comes from: a hard-coded JSON preset, a rented preset, the player's bought bikes, or, through
 * MultiData, a server reply. LoadBikeObject then caches the shared materials of the active model,
 * applies wraps and colours, and calls each change method to swap mesh variants using
 * getChildGameObject and switchChildGameObjects. GraphicsChange and ColorPicker take no part
 * argument; they read the graphicsPartsSelected and partsSelectedNum fields, so each must be set
 * before the call. The static bikeObj is read by nearly every method and must hold a bike, with
 * its model loaded, before any change method runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity calls Start once, when the component first becomes active. All other work happens when a
/// caller invokes a public method. Part edits go to sharedMaterial, so they change the material
/// asset itself. Every renderer that uses that asset shows the edit, and it outlasts this
/// component.
/// </summary>
public class LoderClass : MonoBehaviour
{
    /// <summary>
    /// Holds the parsed server reply in MultiData. Score and status keys are removed from it before
    /// the rest is read as a BikeObject.
    /// </summary>
    private JSONNode json_data;
    /// <summary>
    /// Set to true in MultiData once a server-supplied opponent bike has been loaded.
    /// </summary>
    bool oppBike;

    /// <summary>
    /// In MultiData a successful reply turns rendCam off and turns oppCam and oppBikernd on, in
    /// that order around LoadBikeObject.
    /// </summary>
    public GameObject rendCam;
    public GameObject oppCam;
    public GameObject oppBikernd;

    /// <summary>
    /// Scratch vector used by Start to copy a bike's position, overwrite x with the checkpoint
    /// value and write it back. A Vector3 is a struct, so it has to be assigned back to the
    /// transform.
    /// </summary>
    Vector3 position;

    /// <summary>
    /// Shown only at the start of a single-player challenge run and hidden five seconds later by
    /// ReadRecordEnable.
    /// </summary>
    public GameObject introCam;
    /// <summary>
    /// bikeList is indexed by bikeTypeNo (0, 1, 2) in LoadBikeObject and by
    /// MainmenuManager.bikeSelected in the quick-bike browsers. It needs at least three entries,
    /// because LoadBikeObject's last switch touches indices 0 to 2 directly.
    /// </summary>
    public GameObject[] bikeList, bikeListForOponent;

    /// <summary>
    /// partsSelectedNum picks the material ColorPicker paints: 0 frame, 1 cage, 2 subcage, 3
    /// spring, 4 handle, 5 12s bar, 6 mid fairing, 7 visor, 8 swing arm, 9 tank/body, 10 radiator.
    /// graphicsPartsSelected picks GraphicsChange's target: 0 body wrap, 1 rim wrap.
    /// </summary>
    int partsSelectedNum, graphicsPartsSelected;

    /// <summary>
    /// Filled by LoadBikeObject from the active model's renderers. They are shared materials, so a
    /// colour written here shows on every renderer that uses the same material asset. midfairingMat
    /// is only refreshed for type 0 and radiatorMat only for types 1 and 2.
    /// </summary>
    Material radiatorMat, visorGlassMat, swingArmMat, frameMat, cageMat, subcageMat, springMat, handleMat,
             twelsbarMat, midfairingMat;

    /// <summary>
    /// Each is captured in LoadBikeObject at the same moment its material colour is reset to
    /// GarageController.BaseColor, before any saved paint is applied.
    /// </summary>
    Color prevvisorGlassColor, prevSwingArmColor, prevFrameColor, prevCageColor,
          prevSubCageColor, prevSpringColor, prevHandleColor, prevTwelsBarColor,
          prevMidFairingColor, prevRadiatorColor, prevTankColor;

    /// <summary>
    /// Textures that were on the tank and rim materials when LoadBikeObject began, read before
    /// GraphicsChange replaces them.
    /// </summary>
    Texture prevTankTexture, prevRimTexture;

    /// <summary>
    /// tankMat is the body-wrap target and ColorPicker slot 9. For type 0 it is the first material
    /// of Body_mesh; for the other types it is tank_0's. RimMat is material slot 1 of Rear_Wheel.
    /// </summary>
    Material tankMat, RimMat;

    /// <summary>
    /// Part numbers index these arrays directly, so a number at or past an array's length throws
    /// IndexOutOfRangeException. Body and rim wraps use the rc arrays for bikeTypeNo 0, Ninja for 1
    /// and Ar for 2. Tires use the Rc arrays for type 0 and the Ninja arrays for every other type.
    /// FFTextures and MotoTextures hold helmet textures; diskTextures and sprocketTextures serve
    /// all three models.
    /// </summary>
    public Texture[] rcTextures, rcRimTexture,
                      NinjaTextures, ninjaRimTexture,
                      ArTextures, ArRimTexture,
                      diskTextures, sprocketTextures,
                      NinjatireTexture, NinjatireSpecTexture, NinjatireNormalTexture,
                      RctireTexture, RctireSpectexture, RctireNormalTexture,
                      FFTextures, MotoTextures, outFitTextures;

    /// <summary>
    /// Each holds the last number passed to the matching change or select method. AirIntakeSelect
    /// reads airIntakeNo back, and LoadBikeObject reads bodyWrapsNO to decide whether the saved
    /// body colour applies.
    /// </summary>
    private int bikeNo, ecuNo, airIntakeNo, cageNo, fairNo, tankNo, frameNo, handleNo,
                tailNo, diskNo, subcageNo, twelsBarNo, brakeNo, sprocketNo, sprocketDiaNo, radiatorNo,
                tireNo, exhoustNo, ffAttachmentNo, motoAttachmentNo, helmetNo, outfitNo, bodyWrapsNO, rimWrapsTexNO;

    /// <summary>
    /// Static, so it is shared by every LoadBikeObject instance and survives scene loads. Start in
    /// the main menu replaces it with shop bike 0 only when it is still null, so a bike chosen
    /// earlier stays in place.
    /// </summary>
    public static BikeObject bikeObj;

    /// <summary>
    /// Set only in Start, when the active scene is not the main menu, by finding the child named
    /// Player under the loaded bike. ChangeOutFit, ChangeHelmet and both attachment methods search
    /// under it, so they need Start to have run outside the main menu first.
    /// </summary>
    GameObject playerObj;

    /// <summary>
    /// Indexed by MainmenuManager.chalengeComplete alongside challengersList; both hold 19 entries,
    /// so valid indices are 0 to 18. Each entry sets only OutFit and Helmet. Every Helmet value is
    /// below 20, so ChangeHelmet always takes the full-face branch for these. ffAttachNum and
    /// motoAttachNum are absent, so they keep whatever a new PlayerGears holds.
    /// </summary>
    List<string> challngerOutFits = new List<string> {

        "{\"OutFit\":2,\"Helmet\":3}",
        "{\"OutFit\":2,\"Helmet\":3}",
        "{\"OutFit\":1,\"Helmet\":6}",
        "{\"OutFit\":1,\"Helmet\":6}",
        "{\"OutFit\":1,\"Helmet\":6}",
        "{\"OutFit\":3,\"Helmet\":4}",
        "{\"OutFit\":3,\"Helmet\":4}",
        "{\"OutFit\":4,\"Helmet\":7}",
        "{\"OutFit\":4,\"Helmet\":7}",
        "{\"OutFit\":4,\"Helmet\":7}",
        "{\"OutFit\":4,\"Helmet\":7}",
        "{\"OutFit\":6,\"Helmet\":6}",
        "{\"OutFit\":6,\"Helmet\":6}",
        "{\"OutFit\":6,\"Helmet\":6}",
        "{\"OutFit\":7,\"Helmet\":8}",
        "{\"OutFit\":5,\"Helmet\":2}",
        "{\"OutFit\":10,\"Helmet\":9}",
        "{\"OutFit\":8,\"Helmet\":11}",
        "{\"OutFit\":11,\"Helmet\":12}"

      };
    /// <summary>
    /// Three shop presets, where entry i has bikeTypeNo i. The quick-bike browsers rely on this,
    /// because they index bikeList and shopbike with the same number. Colours here are eight hex
    /// digits; HexToColor reads only the first six.
    /// </summary>
    List<string> shopbike = new List<string>
    {
        "{\"bikeNo\":0,\"bikeTypeNo\":0,\"swingArmColor\":\"4E4E4EFF\",\"frameNo\":0,\"frameClr\":\"FF6400FF\",\"tankNo\":0,\"visorGlassNo\":0,\"visorGlassClr\":\"4E4E4EFF\",\"tailNo\":0,\"handleNo\":0,\"handleClr\":\"4E4E4EFF\",\"cageNo\":0,\"cageClr\":\"4E4E4EFF\",\"diskRoterNo\":0,\"subcageNo\":0,\"subcageClr\":\"4E4E4EFF\",\"twelsBarNo\":0,\"twelsBarClr\":\"FFFFFFFF\",\"handBrakeNo\":0,\"sprocketNo\":0,\"bodyWrapsTexNo\":0,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":0,\"sprocketsDiameterNo\":0,\"radiatorNo\":0,\"exhaustNo\":0,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"FF6400FF\",\"midFairingClr\":\"4E4E4EFF\",\"bikeHealth\":0.0,\"healthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":160,\"speedCap\":160}",
        "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"4E4E4EFF\",\"frameNo\":0,\"frameClr\":\"909090FF\",\"tankNo\":0,\"visorGlassNo\":0,\"visorGlassClr\":\"4E4E4EFF\",\"tailNo\":0,\"handleNo\":0,\"handleClr\":\"FFFFFFFF\",\"cageNo\":0,\"cageClr\":\"4E4E4EFF\",\"diskRoterNo\":1,\"subcageNo\":0,\"subcageClr\":\"4E4E4EFF\",\"twelsBarNo\":0,\"twelsBarClr\":\"FFFFFFFF\",\"handBrakeNo\":0,\"sprocketNo\":0,\"bodyWrapsTexNo\":0,\"bodyWrapClr\":\"005904FF\",\"rimWrapsTexNo\":0,\"sprocketsDiameterNo\":0,\"radiatorNo\":0,\"exhaustNo\":0,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"4E4E4EFF\",\"midFairingClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"healthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":210,\"speedCap\":205}",
        "{\"bikeNo\":0,\"bikeTypeNo\":2,\"swingArmColor\":\"181818FF\",\"frameNo\":0,\"frameClr\":\"101010FF\",\"tankNo\":0,\"visorGlassNo\":0,\"visorGlassClr\":\"FFFFFFFF\",\"tailNo\":0,\"handleNo\":0,\"handleClr\":\"FFFFFFFF\",\"cageNo\":0,\"cageClr\":\"101010FF\",\"diskRoterNo\":2,\"subcageNo\":0,\"subcageClr\":\"101010FF\",\"twelsBarNo\":0,\"twelsBarClr\":\"FFFFFFFF\",\"handBrakeNo\":0,\"sprocketNo\":0,\"bodyWrapsTexNo\":0,\"bodyWrapClr\":\"001B5BFF\",\"rimWrapsTexNo\":0,\"sprocketsDiameterNo\":0,\"radiatorNo\":0,\"exhaustNo\":0,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"101010FF\",\"midFairingClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"healthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":210,\"speedCap\":205}"
    };
    /// <summary>
    /// Read as RentBikeList[rentedBike - 1], so rentedBike 1 selects the first entry and 0 means no
    /// rental. Both entries are bikeTypeNo 1 and differ mainly in frame, cage, subcage, sprocket,
    /// wrap, rim and exhaust numbers.
    /// </summary>
    List<string> RentBikeList = new List<string> {

       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"0066ff\",\"frameNo\":8,\"frameClr\":\"0066ff\",\"tankNo\":1,\"visorGlassNo\":3,\"visorGlassClr\":\"0066ff\",\"tailNo\":1,\"handleNo\":0,\"handleClr\":\"0066ff\",\"cageNo\":4,\"cageClr\":\"0066ff\",\"diskRoterNo\":1,\"subcageNo\":2,\"subcageClr\":\"0066ff\",\"twelsBarNo\":8,\"twelsBarClr\":\"0066ff\",\"handBrakeNo\":5,\"sprocketNo\":0,\"bodyWrapsTexNo\":13,\"bodyWrapClr\":\"9d9d9d\",\"rimWrapsTexNo\":12,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":1,\"ecuNo\":3,\"tireNo\":1,\"airIntakeNo\":3,\"springClr\":\"0066ff\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"002048\",\"bikeHealth\":0.0,\"helthDecRate\":0.4000000059604645,\"bikeAstetic\":0,\"bikeSpeed\":260,\"speedCap\":225,\"bikeServiceTime\":0.0,\"onService\":0}",
       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"a4a4a4\",\"frameNo\":5,\"frameClr\":\"a4a4a4\",\"tankNo\":1,\"visorGlassNo\":3,\"visorGlassClr\":\"a4a4a4\",\"tailNo\":1,\"handleNo\":0,\"handleClr\":\"a4a4a4\",\"cageNo\":6,\"cageClr\":\"a4a4a4\",\"diskRoterNo\":1,\"subcageNo\":3,\"subcageClr\":\"a4a4a4\",\"twelsBarNo\":8,\"twelsBarClr\":\"a4a4a4\",\"handBrakeNo\":5,\"sprocketNo\":5,\"bodyWrapsTexNo\":12,\"bodyWrapClr\":\"9d9d9d\",\"rimWrapsTexNo\":11,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":5,\"ecuNo\":3,\"tireNo\":1,\"airIntakeNo\":3,\"springClr\":\"0066ff\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"002048\",\"bikeHealth\":0.0,\"helthDecRate\":0.4000000059604645,\"bikeAstetic\":0,\"bikeSpeed\":260,\"speedCap\":225,\"bikeServiceTime\":0.0,\"onService\":0}"
    };




    /// <summary>
    /// A single type-0 preset that Start, QuickPanelBikes and the quick-bike browsers load whenever
    /// quick-mode index 0 is selected, in place of shopbike[0]. It mixes six- and eight-digit
    /// colours, which HexToColor both accepts.
    /// </summary>
    List<string> extraBike = new List<string>
    {
        "{\"bikeNo\":0,\"bikeTypeNo\":0,\"swingArmColor\":\"7ECE00FF\",\"frameNo\":0,\"frameClr\":\"7ECE00FF\",\"tankNo\":1,\"visorGlassNo\":2,\"visorGlassClr\":\"ffffff\",\"tailNo\":1,\"handleNo\":0,\"handleClr\":\"343434FF\",\"cageNo\":2,\"cageClr\":\"7ECE00FF\",\"diskRoterNo\":0,\"subcageNo\":1,\"subcageClr\":\"0FCE00FF\",\"twelsBarNo\":0,\"twelsBarClr\":\"343434FF\",\"handBrakeNo\":2,\"sprocketNo\":1,\"bodyWrapsTexNo\":13,\"bodyWrapClr\":\"707070FF\",\"rimWrapsTexNo\":7,\"sprocketsDiameterNo\":0,\"radiatorNo\":0,\"exhaustNo\":1,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"00ff18\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"343434FF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":200,\"speedCap\":200,\"bikeServiceTime\":0.0,\"onService\":0}"
    };


    /// <summary>
    /// Challenge presets indexed by MainmenuManager.chalengeComplete in Start, and by num - 3 in
    /// ShopBike. JsonUtility fills only the fields BikeObject declares and ignores the other keys,
    /// such as tankTexNo or exhaustTexNo, that appear in some entries.
    /// </summary>
    List<string> challengersList = new List<string>
    {

      "{\"bikeNo\":0,\"bikeTypeNo\":0,\"swingArmColor\":\"FFFFFFFF\",\"frameNo\":0,\"frameClr\":\"00E9FFFF\",\"tankNo\":0,\"tankTexNo\":0,\"visorGlassNo\":1,\"visorGlassClr\":\"FFFFFFFF\",\"tailNo\":1,\"tailTexNo\":0,\"handleNo\":0,\"handleClr\":\"FFFFFFFF\",\"cageNo\":2,\"cageClr\":\"00E9FFFF\",\"diskRoterNo\":0,\"diskRoterTexNo\":0,\"subcageNo\":0,\"subcageClr\":\"FFFFFFFF\",\"twelsBarNo\":1,\"twelsBarClr\":\"FFFFFFFF\",\"twelsBarTexNo\":0,\"handBrakeNo\":1,\"sprocketNo\":0,\"sprocketTexNo\":0,\"bodyWrapsNo\":0,\"bodyWrapsTexNo\":1,\"rimWrapsNo\":0,\"rimWrapsTexNo\":1,\"sprocketsDiameterNo\":0,\"radiatorNo\":0,\"radiatorClr\":\"FFFFFFFF\",\"exhaustNo\":1,\"exhaustTexNo\":0,\"ecuNo\":0,\"tireNo\":0,\"tireTexNo\":0,\"airIntakeNo\":0,\"springClr\":\"FFFFFFFF\",\"springClr\":\"00ff18\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":190,\"speedCap\":190,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":0,\"swingArmColor\":\"FFFFFFFF\",\"frameNo\":0,\"frameClr\":\"FFFFFFFF\",\"tankNo\":0,\"visorGlassNo\":2,\"visorGlassClr\":\"FFFFFFFF\",\"tailNo\":2,\"handleNo\":0,\"handleClr\":\"FFFFFFFF\",\"cageNo\":3,\"cageClr\":\"FFFFFFFF\",\"diskRoterNo\":0,\"subcageNo\":1,\"subcageClr\":\"FFFFFFFF\",\"twelsBarNo\":2,\"twelsBarClr\":\"FFFFFFFF\",\"handBrakeNo\":2,\"sprocketNo\":1,\"bodyWrapsTexNo\":5,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":2,\"sprocketsDiameterNo\":0,\"radiatorNo\":0,\"exhaustNo\":2,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"00ff18\",\"midFairingClr\":\"00ff18\",\"radiatorClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":190,\"speedCap\":190,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":0,\"swingArmColor\":\"FFFFFFFF\",\"frameNo\":0,\"frameClr\":\"FF7900FF\",\"tankNo\":0,\"tankTexNo\":0,\"visorGlassNo\":1,\"visorGlassClr\":\"FFFFFFFF\",\"tailNo\":1,\"tailTexNo\":0,\"handleNo\":0,\"handleClr\":\"FFFFFFFF\",\"cageNo\":1,\"cageClr\":\"FF7900FF\",\"diskRoterNo\":0,\"diskRoterTexNo\":0,\"subcageNo\":2,\"subcageClr\":\"FF7900FF\",\"twelsBarNo\":2,\"twelsBarClr\":\"FFFFFFFF\",\"twelsBarTexNo\":0,\"handBrakeNo\":1,\"sprocketNo\":0,\"sprocketTexNo\":0,\"bodyWrapsNo\":0,\"bodyWrapsTexNo\":13,\"rimWrapsNo\":0,\"rimWrapsTexNo\":0,\"sprocketsDiameterNo\":0,\"radiatorNo\":0,\"radiatorClr\":\"FFFFFFFF\",\"exhaustNo\":0,\"exhaustTexNo\":0,\"ecuNo\":0,\"tireNo\":0,\"tireTexNo\":0,\"airIntakeNo\":0,\"springClr\":\"FFFFFFFF\",\"springClr\":\"00ff18\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":190,\"speedCap\":190,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":0,\"swingArmColor\":\"FFFFFFFF\",\"frameNo\":0,\"frameClr\":\"0FCE00FF\",\"tankNo\":0,\"visorGlassNo\":0,\"visorGlassClr\":\"FFFFFFFF\",\"tailNo\":0,\"handleNo\":0,\"handleClr\":\"FFFFFFFF\",\"cageNo\":4,\"cageClr\":\"0FCE00FF\",\"diskRoterNo\":0,\"subcageNo\":1,\"subcageClr\":\"0FCE00FF\",\"twelsBarNo\":0,\"twelsBarClr\":\"FFFFFFFF\",\"handBrakeNo\":2,\"sprocketNo\":1,\"bodyWrapsTexNo\":11,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":3,\"sprocketsDiameterNo\":0,\"radiatorNo\":0,\"exhaustNo\":1,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"00ff18\",\"midFairingClr\":\"343434FF\",\"radiatorClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":190,\"speedCap\":190,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":0,\"swingArmColor\":\"d5d5d5\",\"frameNo\":0,\"frameClr\":\"d5d5d5\",\"tankNo\":0,\"visorGlassNo\":0,\"visorGlassClr\":\"ffffff\",\"tailNo\":0,\"handleNo\":0,\"handleClr\":\"FFFFFFFF\",\"cageNo\":9,\"cageClr\":\"d5d5d5\",\"diskRoterNo\":0,\"subcageNo\":2,\"subcageClr\":\"d5d5d5\",\"twelsBarNo\":0,\"twelsBarClr\":\"FFFFFFFF\",\"handBrakeNo\":5,\"sprocketNo\":1,\"bodyWrapsTexNo\":12,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":12,\"sprocketsDiameterNo\":1,\"radiatorNo\":0,\"exhaustNo\":5,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"d5d5d5\",\"midFairingClr\":\"d5d5d5\",\"radiatorClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":210,\"speedCap\":210,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":0,\"swingArmColor\":\"FFFFFFFF\",\"frameNo\":0,\"frameClr\":\"87FF00FF\",\"tankNo\":0,\"tankTexNo\":0,\"visorGlassNo\":4,\"visorGlassClr\":\"FFFFFFFF\",\"tailNo\":1,\"tailTexNo\":0,\"handleNo\":1,\"handleClr\":\"87FF00FF\",\"cageNo\":3,\"cageClr\":\"87FF00FF\",\"diskRoterNo\":0,\"diskRoterTexNo\":0,\"subcageNo\":0,\"subcageClr\":\"87FF00FF\",\"twelsBarNo\":2,\"twelsBarClr\":\"FFFFFFFF\",\"twelsBarTexNo\":0,\"handBrakeNo\":2,\"sprocketNo\":5,\"sprocketTexNo\":0,\"bodyWrapsNo\":0,\"bodyWrapsTexNo\":6,\"rimWrapsNo\":0,\"rimWrapsTexNo\":7,\"sprocketsDiameterNo\":1,\"radiatorNo\":0,\"radiatorClr\":\"FFFFFFFF\",\"exhaustNo\":0,\"exhaustTexNo\":0,\"ecuNo\":0,\"tireNo\":0,\"tireTexNo\":0,\"airIntakeNo\":0,\"springClr\":\"FFFFFFFF\",\"springClr\":\"00ff18\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":190,\"speedCap\":190,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"d5d5d5\",\"frameNo\":0,\"frameClr\":\"d5d5d5\",\"tankNo\":1,\"visorGlassNo\":2,\"visorGlassClr\":\"ffffff\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"b10000\",\"cageNo\":8,\"cageClr\":\"d5d5d5\",\"diskRoterNo\":1,\"subcageNo\":2,\"subcageClr\":\"d5d5d5\",\"twelsBarNo\":1,\"twelsBarClr\":\"b10000\",\"handBrakeNo\":4,\"sprocketNo\":1,\"bodyWrapsTexNo\":9,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":6,\"sprocketsDiameterNo\":1,\"radiatorNo\":0,\"exhaustNo\":1,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"d5d5d5\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":210,\"speedCap\":210,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"e50500\",\"frameNo\":9,\"frameClr\":\"e50500\",\"tankNo\":1,\"visorGlassNo\":2,\"visorGlassClr\":\"ffffff\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"e50500\",\"cageNo\":8,\"cageClr\":\"e50500\",\"diskRoterNo\":6,\"subcageNo\":0,\"subcageClr\":\"e10000\",\"twelsBarNo\":0,\"twelsBarClr\":\"e10000\",\"handBrakeNo\":4,\"sprocketNo\":8,\"bodyWrapsTexNo\":4,\"bodyWrapClr\":\"ffffff\",\"rimWrapsTexNo\":5,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":6,\"ecuNo\":3,\"tireNo\":1,\"airIntakeNo\":3,\"springClr\":\"e10000\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"e10000\",\"bikeHealth\":0.0,\"helthDecRate\":0.4000000059604645,\"bikeAstetic\":0,\"bikeSpeed\":280,\"speedCap\":250,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"383838\",\"frameNo\":5,\"frameClr\":\"5ffd00\",\"tankNo\":1,\"visorGlassNo\":3,\"visorGlassClr\":\"ffffff\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"383838\",\"cageNo\":6,\"cageClr\":\"383838\",\"diskRoterNo\":1,\"subcageNo\":3,\"subcageClr\":\"5ffd00\",\"twelsBarNo\":1,\"twelsBarClr\":\"383838\",\"handBrakeNo\":3,\"sprocketNo\":7,\"bodyWrapsTexNo\":11,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":1,\"sprocketsDiameterNo\":1,\"radiatorNo\":1,\"exhaustNo\":1,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"383838\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"5ffd00\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":250,\"speedCap\":210,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"fd0600\",\"frameNo\":7,\"frameClr\":\"fd0600\",\"tankNo\":1,\"visorGlassNo\":4,\"visorGlassClr\":\"ffffff\",\"tailNo\":2,\"handleNo\":0,\"handleClr\":\"fd0600\",\"cageNo\":1,\"cageClr\":\"fd0600\",\"diskRoterNo\":1,\"subcageNo\":0,\"subcageClr\":\"fd0600\",\"twelsBarNo\":3,\"twelsBarClr\":\"fd0600\",\"handBrakeNo\":5,\"sprocketNo\":13,\"bodyWrapsTexNo\":4,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":10,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":4,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"fd0600\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"fd0600\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":270,\"speedCap\":220,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":2,\"swingArmColor\":\"ffffff\",\"frameNo\":8,\"frameClr\":\"ffffff\",\"tankNo\":1,\"visorGlassNo\":4,\"visorGlassClr\":\"17a500\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"0b4f00\",\"cageNo\":8,\"cageClr\":\"ffffff\",\"diskRoterNo\":3,\"subcageNo\":2,\"subcageClr\":\"0b4f00\",\"twelsBarNo\":3,\"twelsBarClr\":\"0b4f00\",\"handBrakeNo\":5,\"sprocketNo\":7,\"bodyWrapsTexNo\":0,\"bodyWrapClr\":\"0b4f00\",\"rimWrapsTexNo\":2,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":5,\"ecuNo\":0,\"tireNo\":1,\"airIntakeNo\":0,\"springClr\":\"0b4f00\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"0b4f00\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":290,\"speedCap\":260,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"9F751AFF\",\"frameNo\":5,\"frameClr\":\"9F751AFF\",\"tankNo\":1,\"visorGlassNo\":1,\"visorGlassClr\":\"9F751AFF\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"9F751AFF\",\"cageNo\":6,\"cageClr\":\"9F751AFF\",\"diskRoterNo\":1,\"subcageNo\":2,\"subcageClr\":\"9d9d9d\",\"twelsBarNo\":4,\"twelsBarClr\":\"9F751AFF\",\"handBrakeNo\":5,\"sprocketNo\":4,\"bodyWrapsTexNo\":10,\"bodyWrapClr\":\"ababab\",\"rimWrapsTexNo\":4,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":4,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"9F751AFF\",\"midFairingClr\":\"FFFFFFFF\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":3,\"bikeSpeed\":210,\"speedCap\":200}",

       "{\"bikeNo\":0,\"bikeTypeNo\":2,\"swingArmColor\":\"ffae00\",\"frameNo\":10,\"frameClr\":\"ffae00\",\"tankNo\":1,\"visorGlassNo\":1,\"visorGlassClr\":\"ffae00\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"ffae00\",\"cageNo\":3,\"cageClr\":\"ffae00\",\"diskRoterNo\":3,\"subcageNo\":1,\"subcageClr\":\"ffae00\",\"twelsBarNo\":6,\"twelsBarClr\":\"ffae00\",\"handBrakeNo\":5,\"sprocketNo\":0,\"bodyWrapsTexNo\":6,\"bodyWrapClr\":\"ffffff\",\"rimWrapsTexNo\":6,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":5,\"ecuNo\":0,\"tireNo\":1,\"airIntakeNo\":0,\"springClr\":\"ffae00\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"ffae00\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":290,\"speedCap\":260,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":2,\"swingArmColor\":\"0b4f00\",\"frameNo\":0,\"frameClr\":\"0b4f00\",\"tankNo\":1,\"visorGlassNo\":1,\"visorGlassClr\":\"17a500\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"0b4f00\",\"cageNo\":3,\"cageClr\":\"17a500\",\"diskRoterNo\":1,\"subcageNo\":0,\"subcageClr\":\"0b4f00\",\"twelsBarNo\":3,\"twelsBarClr\":\"0b4f00\",\"handBrakeNo\":5,\"sprocketNo\":3,\"bodyWrapsTexNo\":5,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":5,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":3,\"ecuNo\":0,\"tireNo\":0,\"airIntakeNo\":0,\"springClr\":\"0b4f00\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"0b4f00\",\"bikeHealth\":0.0,\"helthDecRate\":0.25,\"bikeAstetic\":0,\"bikeSpeed\":270,\"speedCap\":230,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":2,\"swingArmColor\":\"9a9a9a\",\"frameNo\":9,\"frameClr\":\"9a9a9a\",\"tankNo\":1,\"visorGlassNo\":1,\"visorGlassClr\":\"008fff\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"9a9a9a\",\"cageNo\":9,\"cageClr\":\"9a9a9a\",\"diskRoterNo\":3,\"subcageNo\":2,\"subcageClr\":\"c0c0c0\",\"twelsBarNo\":5,\"twelsBarClr\":\"9a9a9a\",\"handBrakeNo\":2,\"sprocketNo\":14,\"bodyWrapsTexNo\":0,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":3,\"sprocketsDiameterNo\":1,\"radiatorNo\":1,\"exhaustNo\":3,\"ecuNo\":3,\"tireNo\":1,\"airIntakeNo\":3,\"springClr\":\"9a9a9a\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"9a9a9a\",\"bikeHealth\":0.0,\"helthDecRate\":0.4000000059604645,\"bikeAstetic\":0,\"bikeSpeed\":260,\"speedCap\":245,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"a4a4a4\",\"frameNo\":5,\"frameClr\":\"a4a4a4\",\"tankNo\":1,\"visorGlassNo\":3,\"visorGlassClr\":\"a4a4a4\",\"tailNo\":1,\"handleNo\":0,\"handleClr\":\"a4a4a4\",\"cageNo\":6,\"cageClr\":\"a4a4a4\",\"diskRoterNo\":1,\"subcageNo\":3,\"subcageClr\":\"a4a4a4\",\"twelsBarNo\":8,\"twelsBarClr\":\"a4a4a4\",\"handBrakeNo\":5,\"sprocketNo\":5,\"bodyWrapsTexNo\":12,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":11,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":5,\"ecuNo\":3,\"tireNo\":1,\"airIntakeNo\":3,\"springClr\":\"0066ff\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"002048\",\"bikeHealth\":0.0,\"helthDecRate\":0.4000000059604645,\"bikeAstetic\":0,\"bikeSpeed\":260,\"speedCap\":225,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":2,\"swingArmColor\":\"002048\",\"frameNo\":0,\"frameClr\":\"002048\",\"tankNo\":1,\"visorGlassNo\":1,\"visorGlassClr\":\"002048\",\"tailNo\":2,\"handleNo\":1,\"handleClr\":\"002048\",\"cageNo\":4,\"cageClr\":\"002048\",\"diskRoterNo\":6,\"subcageNo\":0,\"subcageClr\":\"002048\",\"twelsBarNo\":8,\"twelsBarClr\":\"002048\",\"handBrakeNo\":5,\"sprocketNo\":0,\"bodyWrapsTexNo\":5,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":2,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":5,\"ecuNo\":3,\"tireNo\":1,\"airIntakeNo\":3,\"springClr\":\"002048\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"002048\",\"bikeHealth\":0.0,\"helthDecRate\":0.4000000059604645,\"bikeAstetic\":0,\"bikeSpeed\":260,\"speedCap\":240,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":1,\"swingArmColor\":\"0066ff\",\"frameNo\":8,\"frameClr\":\"0066ff\",\"tankNo\":1,\"visorGlassNo\":3,\"visorGlassClr\":\"0066ff\",\"tailNo\":1,\"handleNo\":0,\"handleClr\":\"0066ff\",\"cageNo\":4,\"cageClr\":\"0066ff\",\"diskRoterNo\":1,\"subcageNo\":2,\"subcageClr\":\"0066ff\",\"twelsBarNo\":8,\"twelsBarClr\":\"0066ff\",\"handBrakeNo\":5,\"sprocketNo\":0,\"bodyWrapsTexNo\":13,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":12,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":1,\"ecuNo\":3,\"tireNo\":1,\"airIntakeNo\":3,\"springClr\":\"0066ff\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"002048\",\"bikeHealth\":0.0,\"helthDecRate\":0.4000000059604645,\"bikeAstetic\":0,\"bikeSpeed\":260,\"speedCap\":225,\"bikeServiceTime\":0.0,\"onService\":0}",

       "{\"bikeNo\":0,\"bikeTypeNo\":2,\"swingArmColor\":\"343434\",\"frameNo\":7,\"frameClr\":\"343434\",\"tankNo\":1,\"visorGlassNo\":1,\"visorGlassClr\":\"e10000\",\"tailNo\":1,\"handleNo\":1,\"handleClr\":\"e10000\",\"cageNo\":0,\"cageClr\":\"e10000\",\"diskRoterNo\":6,\"subcageNo\":0,\"subcageClr\":\"e10000\",\"twelsBarNo\":0,\"twelsBarClr\":\"e10000\",\"handBrakeNo\":5,\"sprocketNo\":11,\"bodyWrapsTexNo\":8,\"bodyWrapClr\":\"FFFFFFFF\",\"rimWrapsTexNo\":7,\"sprocketsDiameterNo\":2,\"radiatorNo\":1,\"exhaustNo\":4,\"ecuNo\":3,\"tireNo\":1,\"airIntakeNo\":3,\"springClr\":\"e10000\",\"midFairingClr\":\"FFFFFFFF\",\"radiatorClr\":\"e10000\",\"bikeHealth\":0.0,\"helthDecRate\":0.4000000059604645,\"bikeAstetic\":0,\"bikeSpeed\":280,\"speedCap\":250,\"bikeServiceTime\":0.0,\"onService\":0}"
    };
    #region PlayerGears
    /// <summary>
    /// Replaced in Start with the parsed challngerOutFits entry during single-player challenge
    /// runs; its fields then drive the outfit, helmet and attachment calls.
    /// </summary>
    public PlayerGears playerGears = new PlayerGears();
    #endregion
    /// <summary>
    /// Shows the FFAttachmets container under the rider, then keeps only the named attachment
    /// visible among its descendants. The number is stored before any lookup, so it is recorded
    /// even if a lookup fails.
    /// </summary>
    public void ChangeHelmetFFAttachment(int ffAttachmentNO)
    {
        ffAttachmentNo = ffAttachmentNO;
        GameObject ffAttachment = getChildGameObject(playerObj, "FFAttachmets");
        ffAttachment.SetActive(true);
        // Numbers 1 to 3 pick FF_1 to FF_3. Any other value, such as 0, matches no case: the
        // container is left active and its children keep their previous visibility.
        switch (ffAttachmentNO)
        {
            case 1:
                switchChildGameObjects(ffAttachment, "FF_1");
                break;
            case 2:
                switchChildGameObjects(ffAttachment, "FF_2");
                break;
            case 3:
                switchChildGameObjects(ffAttachment, "FF_3");
                break;
        }
    }

    /// <summary>
    /// Works like ChangeHelmetFFAttachment, for the MotoAttachmets container and its Moto_1 to
    /// Moto_3 children; other numbers leave the children as they were.
    /// </summary>
    public void ChangeHelmetMotoAttachment(int motoAttachmentNO)
    {
        motoAttachmentNo = motoAttachmentNO;
        GameObject motoAttachment = getChildGameObject(playerObj, "MotoAttachmets");
        motoAttachment.SetActive(true);
        switch (motoAttachmentNO) {
            case 1 :
                switchChildGameObjects(motoAttachment, "Moto_1");
                break;
            case 2:
                switchChildGameObjects(motoAttachment, "Moto_2");
                break;
            case 3:
                switchChildGameObjects(motoAttachment, "Moto_3");
                break;
        }
    }
    /// <summary>
    /// Numbers below 20 select the full-face model and FFTextures[helmetNO]; 20 and above select
    /// the moto model and MotoTextures[helmetNO - 20]. For example, 23 shows HelmetMoto with
    /// MotoTextures[3]. A negative number passes the first test and fails as an array index.
    /// </summary>
    public void ChangeHelmet(int helmetNO)
    {
        helmetNo = helmetNO;
        GameObject helments = getChildGameObject(playerObj, "Helmets");
        if (helmetNO < 20)
        {
            // switchChildGameObjects hides every other descendant of Helmets at any depth, and
            // that can include glass. The next line turns glass back on, so it must come after the
            // switch. The moto branch does not re-enable it.
            switchChildGameObjects(helments, "HelmetFF");
            getChildGameObject(helments, "glass").SetActive(true);
            // The texture goes onto the shared material, so every renderer using that helmet
            // material shows it.
            Material m_Material = getChildGameObject(playerObj, "HelmetFF").GetComponent<Renderer>().sharedMaterial;
            m_Material.mainTexture = FFTextures[helmetNO];
        }
        else
        {
            switchChildGameObjects(helments, "HelmetMoto");
            Material m_Material = getChildGameObject(playerObj, "HelmetMoto").GetComponent<Renderer>().sharedMaterial;
            m_Material.mainTexture = MotoTextures[helmetNO - 20];
        }
    }
    /// <summary>
    /// Sets the rider's outfit texture on the shared material of the PlayerTexture child, indexed
    /// directly by outFitNO.
    /// </summary>
    public void ChangeOutFit(int outFitNO)
    {
        outfitNo = outFitNO;
        Material m_Material = getChildGameObject(playerObj, "PlayerTexture").GetComponent<Renderer>().sharedMaterial;
        m_Material.mainTexture = outFitTextures[outFitNO];
    }

    /// <summary>
    /// Only records the number; no mesh or material changes for this part.
    /// </summary>
    public void EcuSelect(int ecuNO) {
        ecuNo = ecuNO;
    }

    /// <summary>
    /// For types 1 and 2 the turbo is hidden first. For type 0 its current state is kept unless
    /// option 4 is chosen. The fairing_bottom renderer is always re-enabled, then option 4 hides it
    /// and shows the turbo. For example, type 1 with option 0 ends with the fairing visible and the
    /// turbo hidden.
    /// </summary>
    public void AirIntakeSelect(int airInTakeNO) {
        airIntakeNo = airInTakeNO;
        // Toggling the renderer instead of the GameObject keeps this separate from changeFairing,
        // which sets the same object's active state.
        Renderer fairingMesh = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").GetComponent<MeshRenderer>();
        GameObject turboIntake = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "turbo");
        if (bikeObj.bikeTypeNo != 0)
        {
            turboIntake.SetActive(false);
        }
        fairingMesh.enabled = true;
        if (airIntakeNo == 4)
        {
            fairingMesh.enabled = false;
            turboIntake.SetActive(true);
        }
    }

    /// <summary>
    /// Stores the colour slot that the next ColorPicker call paints; see partsSelectedNum for the
    /// slot numbers.
    /// </summary>
    public void PaintPartsSelect(int partsNo)
    {
        partsSelectedNum = partsNo;
    }

    /// <summary>
    /// Applies texture textureNo to the body (graphicsPartsSelected 0) or the rims (1).
    /// graphicsPartsSelected is private and set only in LoadBikeObject, which leaves it at 1, so
    /// later direct calls change the rims.
    /// </summary>
    public void GraphicsChange(int textureNo)
    {
        switch (graphicsPartsSelected)
        {
            case 0:
                // Type 0 keeps its body wrap on Body_mesh's first material; types 1 and 2 use
                // tank_0, the first of the two tank variants, even when tank_1 is the one shown.
                if (bikeObj.bikeTypeNo == 0)
                {
                    tankMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterial;
                    tankMat.mainTexture = rcTextures[textureNo];
                }
                else if (bikeObj.bikeTypeNo == 1)
                {
                    tankMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "tank_0").GetComponent<Renderer>().sharedMaterial;
                    tankMat.mainTexture = NinjaTextures[textureNo];
                }
                else if (bikeObj.bikeTypeNo == 2)
                {
                    tankMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "tank_0").GetComponent<Renderer>().sharedMaterial;
                    tankMat.mainTexture = ArTextures[textureNo];
                }

                // Any wrap other than 0 sets the tank tint to 727272FF, which HexToColor reads as
                // (114, 114, 114), a neutral grey. Wrap 0 leaves the colour alone. That is why
                // LoadBikeObject applies bodyWrapClr only when bodyWrapsNO is 0.
                if (textureNo != 0 && tankMat.color != HexToColor("727272FF"))
                {
                    tankMat.color = HexToColor("727272FF");
                }
                // Recorded after the texture is applied; LoadBikeObject reads it right after this
                // call to decide the body colour.
                bodyWrapsNO = textureNo;
                break;

            case 1:
                // Slot 1 of Rear_Wheel is the rim. Slot 0, which sharedMaterial returns, is the
                // tire material that changeTire edits.
                RimMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Rear_Wheel").GetComponent<Renderer>().sharedMaterials[1];
                if (bikeObj.bikeTypeNo == 0)
                {
                    RimMat.mainTexture = rcRimTexture[textureNo];
                }
                else if (bikeObj.bikeTypeNo == 1)
                {
                    RimMat.mainTexture = ninjaRimTexture[textureNo];
                }
                else if (bikeObj.bikeTypeNo == 2)
                {
                    RimMat.mainTexture = ArRimTexture[textureNo];
                }
                rimWrapsTexNO = textureNo;
                break;
        }
    }

    /// <summary>
    /// Sets the main, specular and normal maps together so all three come from the same tire
    /// number. These property names are read by the tire's shader; a shader without them ignores
    /// the call.
    /// </summary>
    public void changeTire(int tireNO)
    {
        tireNo = tireNO;
        Material m_Material = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Rear_Wheel").GetComponent<Renderer>().sharedMaterial;
        if (bikeObj.bikeTypeNo == 0)
        {
            m_Material.SetTexture("_MainTex", RctireTexture[tireNO]);
            m_Material.SetTexture("_SpecMap", RctireSpectexture[tireNO]);
            m_Material.SetTexture("_BumpMap", RctireNormalTexture[tireNO]);
        }
        else
        {
            m_Material.SetTexture("_MainTex", NinjatireTexture[tireNO]);
            m_Material.SetTexture("_SpecMap", NinjatireSpecTexture[tireNO]);
            m_Material.SetTexture("_BumpMap", NinjatireNormalTexture[tireNO]);
        }
    }

    /// <summary>
    /// Only the rear disk's material is changed. The index is shared across all three models.
    /// </summary>
    public void changeDisk(int diskNO)
    {
        diskNo = diskNO;
        Material m_Material = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Disk_Rottor_Rear").GetComponent<Renderer>().sharedMaterial;
        m_Material.mainTexture = diskTextures[diskNO];
    }

    /// <summary>
    /// Textures the material of sprocket_0. It is found even when changeSprocketDiameter has hidden
    /// that object, because getChildGameObject includes inactive children.
    /// </summary>
    public void changeSprocket(int sprocketNO)
    {
        sprocketNo = sprocketNO;
        Material m_Material = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "sprocket_0").GetComponent<Renderer>().sharedMaterial;
        m_Material.mainTexture = sprocketTextures[sprocketNO];
    }

    /// <summary>
    /// Numbers 0 to 5 map to Cage_0 to Cage_5, and 6 to 9 to the named cage variants. Any other
    /// number leaves the cages as they were.
    /// </summary>
    public void changeCage(int cageNO)
    {
        cageNo = cageNO;
        GameObject cages = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Cages");
        switch (cageNO)
        {
            case 0:
                switchChildGameObjects(cages, "Cage_0");
                break;
            case 1:
                switchChildGameObjects(cages, "Cage_1");
                break;
            case 2:
                switchChildGameObjects(cages, "Cage_2");
                break;
            case 3:
                switchChildGameObjects(cages, "Cage_3");
                break;
            case 4:
                switchChildGameObjects(cages, "Cage_4");
                break;
            case 5:
                switchChildGameObjects(cages, "Cage_5");
                break;
            case 6:
                switchChildGameObjects(cages, "Cage_Kevtek");
                break;
            case 7:
                switchChildGameObjects(cages, "Cage_905");
                break;
            case 8:
                switchChildGameObjects(cages, "Cage_Sickinnovation");
                break;
            case 9:
                switchChildGameObjects(cages, "Cage_StunterX");
                break;
        }
    }

    /// <summary>
    /// Layouts, from most to least covered: 0 shows visor, top, mid and bottom; 1 drops the visor;
    /// 2 also drops the top; 3 keeps only the bottom. 4 hides only the bottom and leaves the other
    /// three as they were. LoadBikeObject passes visorGlassNo here.
    /// </summary>
    public void changeFairing(int fairNO)
    {
        fairNo = fairNO;
        switch (fairNO)
        {
            case 4:
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(false);
                break;

            case 0:
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_mid").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(true);
                break;

            case 1:
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_mid").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").SetActive(false);
                break;

            case 2:
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_mid").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").SetActive(false);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").SetActive(false);
                break;

            case 3:
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(true);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_mid").SetActive(false);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").SetActive(false);
                getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Picks tank_0 or tank_1 under Tanks; other numbers leave both as they were. GraphicsChange
    /// and LoadBikeObject always texture tank_0's material.
    /// </summary>
    public void changeTank(int tankNO)
    {
        tankNo = tankNO;
        GameObject tanks = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Tanks");
        switch (tankNO)
        {
            case 0:
                switchChildGameObjects(tanks, "tank_0");
                break;

            case 1:
                switchChildGameObjects(tanks, "tank_1");
                break;
        }
    }

    /// <summary>
    /// The sprocket and chain are switched in the same case, so the chain shown always matches the
    /// sprocket size, for example sprocket_2 with chain_2.
    /// </summary>
    public void changeSprocketDiameter(int sprocketDiaNO)
    {
        sprocketDiaNo = sprocketDiaNO;
        GameObject sprockets = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "sprocket");
        GameObject chains = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Chain");
        switch (sprocketDiaNO)
        {
            case 0:
                switchChildGameObjects(sprockets, "sprocket_0");
                switchChildGameObjects(chains, "chain_0");
                break;
            case 1:
                switchChildGameObjects(sprockets, "sprocket_1");
                switchChildGameObjects(chains, "chain_1");
                break;
            case 2:
                switchChildGameObjects(sprockets, "sprocket_2");
                switchChildGameObjects(chains, "chain_2");
                break;
        }
    }

    /// <summary>
    /// Picks handel_0 or handel_1; other numbers change nothing. LoadBikeObject takes handleMat
    /// from handel_0 regardless of which one is shown.
    /// </summary>
    public void changeHandle(int handleNO)
    {
        handleNo = handleNO;
        GameObject handles = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Handles");
        switch (handleNO)
        {
            case 0:
                switchChildGameObjects(handles, "handel_0");
                break;
            case 1:
                switchChildGameObjects(handles, "handel_1");
                break;
        }
    }

    /// <summary>
    /// 0 hides radiator_1 and 1 shows it; any other value keeps its state. LoadBikeObject only
    /// calls this for types 1 and 2.
    /// </summary>
    public void changeRadiator(int radiatorNO)
    {
        radiatorNo = radiatorNO;
        GameObject radiator = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "radiator_1");
        switch (radiatorNO)
        {
            case 0:
                radiator.SetActive(false);
                break;
            case 1:
                radiator.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Numbers 0 to 8 map one-to-one to exhaust_0 to exhaust_8; other numbers leave the exhausts as
    /// they were.
    /// </summary>
    public void changeExhoust(int exhoustNO)
    {
        exhoustNo = exhoustNO;
        GameObject exhausts = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Exhaust");
        switch (exhoustNO)
        {
            case 0:
                switchChildGameObjects(exhausts, "exhaust_0");
                break;
            case 1:
                switchChildGameObjects(exhausts, "exhaust_1");
                break;
            case 2:
                switchChildGameObjects(exhausts, "exhaust_2");
                break;
            case 3:
                switchChildGameObjects(exhausts, "exhaust_3");
                break;
            case 4:
                switchChildGameObjects(exhausts, "exhaust_4");
                break;
            case 5:
                switchChildGameObjects(exhausts, "exhaust_5");
                break;
            case 6:
                switchChildGameObjects(exhausts, "exhaust_6");
                break;
            case 7:
                switchChildGameObjects(exhausts, "exhaust_7");
                break;
            case 8:
                switchChildGameObjects(exhausts, "exhaust_8");
                break;
        }
    }

    /// <summary>
    /// Picks one of four subcage variants; other numbers change nothing. changeFrame can hide the
    /// whole Subcages group, which overrides this choice.
    /// </summary>
    public void changeSubCage(int subcageNO)
    {
        subcageNo = subcageNO;
        GameObject subcage = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Subcages");
        switch (subcageNO)
        {
            case 0:
                switchChildGameObjects(subcage, "sub_cage_stock");
                break;
            case 1:
                switchChildGameObjects(subcage, "stunt_sub_cage");
                break;
            case 2:
                switchChildGameObjects(subcage, "stunt_sub_cage_1");
                break;
            case 3:
                switchChildGameObjects(subcage, "sub_cage_sic");
                break;
        }
    }

    /// <summary>
    /// The 12sbarCol object is shown before the switch and hidden again only for bar 0. Bars 1 to
    /// 9, and any unmatched number, leave it visible.
    /// </summary>
    public void changeTwelsBar(int twelsBarNO)
    {
        twelsBarNo = twelsBarNO;
        GameObject twelsBar = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "12sbar");
        GameObject twelsBarCol = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "12sbarCol");
        twelsBarCol.SetActive(true);
        switch (twelsBarNO)
        {
            case 0:
                switchChildGameObjects(twelsBar, "12s_bar_0");
                twelsBarCol.SetActive(false);
                break;
            case 1:
                switchChildGameObjects(twelsBar, "12s_bar_1");
                break;
            case 2:
                switchChildGameObjects(twelsBar, "12s_bar_2");
                break;
            case 3:
                switchChildGameObjects(twelsBar, "12s_bar_3");
                break;
            case 4:
                switchChildGameObjects(twelsBar, "12s_bar_4");
                break;
            case 5:
                switchChildGameObjects(twelsBar, "12s_bar_5");
                break;
            case 6:
                switchChildGameObjects(twelsBar, "12s_bar_6");
                break;
            case 7:
                switchChildGameObjects(twelsBar, "12s_bar_7");
                break;
            case 8:
                switchChildGameObjects(twelsBar, "12s_bar_8");
                break;
            case 9:
                switchChildGameObjects(twelsBar, "12s_bar_9");
                break;
        }
    }

    /// <summary>
    /// 0 shows the full tail and the tip, 1 the full tail only, 2 neither. Other numbers keep both
    /// as they were.
    /// </summary>
    public void changeTail(int tailNO)
    {
        tailNo = tailNO;
        GameObject fullTail = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "full_tail");
        GameObject tailTip = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "tail_tip");
        switch (tailNO)
        {
            case 0:
                fullTail.SetActive(true);
                tailTip.SetActive(true);
                break;

            case 1:
                fullTail.SetActive(true);
                tailTip.SetActive(false);
                break;

            case 2:
                fullTail.SetActive(false);
                tailTip.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Inner body, frame half and subcages are shown again before the switch, so that hiding them
    /// for the carbon frame (7) does not carry over to the next frame. Numbers 8 to 10 mean
    /// different meshes for type 1 than for other types. For example, 9 gives Frame_full_badass
    /// with the rear frame on type 1, and Frame_6 otherwise.
    /// </summary>
    public void changeFrame(int frameNO)
    {
        frameNo = frameNO;
        GameObject frames = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Frames");
        GameObject innerbody = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Inner_body");
        innerbody.SetActive(true);
        GameObject frameHalft = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Frame_half");
        frameHalft.SetActive(true);
        GameObject subCage = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Subcages");
        subCage.SetActive(true);
        // The rear frame is looked up on bikeList[1] whatever type is loaded. It is used only when
        // bikeTypeNo is 1, so for other types a null result is never dereferenced.
        GameObject rearframe = getChildGameObject(bikeList[1], "Frame_rear");
        // On type 1 the rear frame starts hidden; only frames 9 and 10 turn it back on.
        if (bikeObj.bikeTypeNo == 1)
        {
            rearframe.SetActive(false);
        }

        switch (frameNO)
        {
            case 0:
                switchChildGameObjects(frames, "Frame_0");
                if (bikeObj.bikeTypeNo == 1)
                {
                    frameHalft.SetActive(false);
                }
                break;
            case 1:
                switchChildGameObjects(frames, "Frame_1");
                break;
            case 2:
                switchChildGameObjects(frames, "Frame_2");
                break;
            case 3:
                switchChildGameObjects(frames, "Frame_3");
                break;
            case 4:
                switchChildGameObjects(frames, "Frame_4");
                break;
            case 5:
                switchChildGameObjects(frames, "Frame_badass");
                break;
            case 6:
                switchChildGameObjects(frames, "Frame_stunterX");
                break;
            case 7:
                switchChildGameObjects(frames, "Carbon_fiber_Frame");
                innerbody.SetActive(false);
                frameHalft.SetActive(false);
                subCage.SetActive(false);
                break;
            case 8:
                if (bikeObj.bikeTypeNo == 1)
                {
                    switchChildGameObjects(frames, "Frame_boyd");
                }
                else
                {
                    switchChildGameObjects(frames, "Frame_5");
                }
                break;
            case 9:
                if (bikeObj.bikeTypeNo == 1)
                {
                    switchChildGameObjects(frames, "Frame_full_badass");
                    frameHalft.SetActive(false);
                    rearframe.SetActive(true);
                }
                else
                {
                    switchChildGameObjects(frames, "Frame_6");
                }
                break;
            case 10:
                if (bikeObj.bikeTypeNo == 1)
                {
                    switchChildGameObjects(frames, "Frame_full_stunterx");
                    frameHalft.SetActive(false);
                    rearframe.SetActive(true);
                }
                else
                {
                    switchChildGameObjects(frames, "Frame_7");
                }
                break;
            case 11:
                switchChildGameObjects(frames, "Frame_8");
                break;
            case 12:
                switchChildGameObjects(frames, "Frame_9");
                break;
            case 13:
                switchChildGameObjects(frames, "Frame_10");
                break;
            case 14:
                switchChildGameObjects(frames, "Frame_11");
                break;
        }
    }

    /// <summary>
    /// Looks up 3 hoses, 5 brackets and 6 calipers by name. Each case sets all 14 pieces, so the
    /// result does not depend on earlier choices. A number above 5 matches no case and changes
    /// nothing, though every lookup still runs.
    /// </summary>
    public void changeHandBrake(int brakeNO)
    {
        brakeNo = brakeNO;
        Transform hoses = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "hos").transform;
        Transform brackets = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "bracket").transform;
        Transform calipers = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "caliper").transform;
        // Transform.Find with a plain name searches direct children only. These pieces must sit
        // right under hos, bracket and caliper, unlike the deep search getChildGameObject does.
        GameObject hoses_0 = hoses.Find("hos_0").gameObject;
        GameObject hoses_1 = hoses.Find("hos_1").gameObject;
        GameObject hoses_2 = hoses.Find("hos_2").gameObject;

        GameObject br_0 = brackets.Find("bracket_0").gameObject;
        GameObject br_1 = brackets.Find("bracket_1").gameObject;
        GameObject br_2 = brackets.Find("bracket_2").gameObject;
        GameObject br_3 = brackets.Find("bracket_3").gameObject;
        GameObject br_4 = brackets.Find("bracket_4").gameObject;

        GameObject cal_0 = calipers.Find("caliper_0").gameObject;
        GameObject cal_1 = calipers.Find("caliper_1").gameObject;
        GameObject cal_2 = calipers.Find("caliper_2").gameObject;
        GameObject cal_3 = calipers.Find("caliper_3").gameObject;
        GameObject cal_4 = calipers.Find("caliper_4").gameObject;
        GameObject cal_5 = calipers.Find("caliper_5").gameObject;

        switch (brakeNO)
        {
            case 0:
                hoses_0.SetActive(true);
                hoses_1.SetActive(false);
                hoses_2.SetActive(false);

                br_0.SetActive(true);
                br_1.SetActive(false);
                br_2.SetActive(false);
                br_3.SetActive(false);
                br_4.SetActive(false);

                cal_0.SetActive(true);
                cal_1.SetActive(false);
                cal_2.SetActive(false);
                cal_3.SetActive(false);
                cal_4.SetActive(false);
                cal_5.SetActive(false);

                break;
            case 1:
                hoses_0.SetActive(true);
                hoses_1.SetActive(true);
                hoses_2.SetActive(false);

                br_0.SetActive(true);
                br_1.SetActive(true);
                br_2.SetActive(false);
                br_3.SetActive(false);
                br_4.SetActive(false);

                cal_0.SetActive(true);
                cal_1.SetActive(true);
                cal_2.SetActive(false);
                cal_3.SetActive(false);
                cal_4.SetActive(false);
                cal_5.SetActive(false);
                break;
            case 2:
                hoses_0.SetActive(true);
                hoses_1.SetActive(true);
                hoses_2.SetActive(false);

                br_0.SetActive(false);
                br_1.SetActive(false);
                br_2.SetActive(true);
                br_3.SetActive(false);
                br_4.SetActive(false);

                cal_0.SetActive(true);
                cal_1.SetActive(true);
                cal_2.SetActive(false);
                cal_3.SetActive(false);
                cal_4.SetActive(false);
                cal_5.SetActive(false);
                break;
            case 3:
                hoses_0.SetActive(true);
                hoses_1.SetActive(true);
                hoses_2.SetActive(true);

                br_0.SetActive(false);
                br_1.SetActive(false);
                br_2.SetActive(true);
                br_3.SetActive(true);
                br_4.SetActive(false);

                cal_0.SetActive(true);
                cal_1.SetActive(true);
                cal_2.SetActive(true);
                cal_3.SetActive(false);
                cal_4.SetActive(false);
                cal_5.SetActive(false);
                break;
            case 4:
                hoses_0.SetActive(true);
                hoses_1.SetActive(true);
                hoses_2.SetActive(false);

                br_0.SetActive(false);
                br_1.SetActive(false);
                br_2.SetActive(true);
                br_3.SetActive(false);
                br_4.SetActive(false);

                cal_0.SetActive(false);
                cal_1.SetActive(false);
                cal_2.SetActive(false);
                cal_3.SetActive(true);
                cal_4.SetActive(true);
                cal_5.SetActive(false);
                break;
            case 5:
                hoses_0.SetActive(true);
                hoses_1.SetActive(true);
                hoses_2.SetActive(true);

                br_0.SetActive(false);
                br_1.SetActive(false);
                br_2.SetActive(false);
                br_3.SetActive(false);
                br_4.SetActive(true);

                cal_0.SetActive(false);
                cal_1.SetActive(false);
                cal_2.SetActive(false);
                cal_3.SetActive(true);
                cal_4.SetActive(true);
                cal_5.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Caches each part's shared material from the bike in bikeList[bikeObj.bikeTypeNo], applies
    /// the wraps and colours, swaps the parts, and then shows only that bike. The material cache
    /// must come before the colour loading, because ColorPicker writes to these fields. Each prev*
    /// texture is the one present before this load; each prev* colour is the material's own colour
    /// from before any bike's paint, put back on the material so that a part with no saved colour
    /// shows it.
    /// </summary>
    public void LoadBikeObject()
    {
        // Type 0 has no separate tank mesh; its body wrap sits on Body_mesh's first material,
        // matching GraphicsChange.
        if (bikeObj.bikeTypeNo == 0)
        {
            tankMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterial;
        }
        else
        {
            tankMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "tank_0").GetComponent<Renderer>().sharedMaterial;
        }
        prevTankTexture = tankMat.mainTexture;
        prevTankColor = tankMat.color = GarageController.BaseColor(tankMat);

        // Read before GraphicsChange swaps the rim texture, so prevRimTexture holds the rim
        // texture from before this load.
        RimMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Rear_Wheel").GetComponent<Renderer>().sharedMaterials[1];
        prevRimTexture = RimMat.mainTexture;

        swingArmMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "swing_arm").GetComponent<Renderer>().sharedMaterial;
        prevSwingArmColor = swingArmMat.color = GarageController.BaseColor(swingArmMat);

        // The frame's slot in Body_mesh's material list differs by model: 7 for types 0 and 1, 5
        // for type 2.
        if (bikeObj.bikeTypeNo != 2)
        {
            frameMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterials[7];
        }
        else
        {
            frameMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterials[5];
        }
        prevFrameColor = frameMat.color = GarageController.BaseColor(frameMat);

        // Cage, handle, 12s bar and subcage materials are taken from one fixed variant each.
        // getChildGameObject includes inactive objects, so they are found even when that variant
        // is hidden.
        cageMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Cage_1").GetComponent<Renderer>().sharedMaterial;
        prevCageColor = cageMat.color = GarageController.BaseColor(cageMat);

        // The spring colour also lives on Body_mesh, at slot 8 for type 0, 5 for type 1 and 0 for
        // type 2.
        if (bikeObj.bikeTypeNo == 0)
        {
            springMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterials[8];
        }
        else if (bikeObj.bikeTypeNo == 1)
        {
            springMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterials[5];
        }
        else
        {
            springMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterials[0];
        }
        prevSpringColor = springMat.color = GarageController.BaseColor(springMat);

        handleMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "handel_0").GetComponent<Renderer>().sharedMaterials[0];
        prevHandleColor = handleMat.color = GarageController.BaseColor(handleMat);

        twelsbarMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "12s_bar_1").GetComponent<Renderer>().sharedMaterial;
        prevTwelsBarColor = twelsbarMat.color = GarageController.BaseColor(twelsbarMat);

        subcageMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "stunt_sub_cage").GetComponent<Renderer>().sharedMaterial;
        prevSubCageColor = subcageMat.color = GarageController.BaseColor(subcageMat);

        // On type 1 the visor colour is carried by the fairing_top material; the other models use
        // fairing_visor.
        if (bikeObj.bikeTypeNo == 1)
        {
            visorGlassMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").GetComponent<Renderer>().sharedMaterial;
        }
        else
        {
            visorGlassMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").GetComponent<Renderer>().sharedMaterial;
        }
        prevvisorGlassColor = visorGlassMat.color = GarageController.BaseColor(visorGlassMat);

        // Type 0 caches a mid-fairing material and types 1 and 2 a radiator material. The colour
        // block below follows the same split, using slot 6 for type 0 and slot 10 otherwise.
        if (bikeObj.bikeTypeNo == 0)
        {
            midfairingMat = getChildGameObject(bikeList[0], "fairing_bottom").GetComponent<Renderer>().sharedMaterials[1];
            prevMidFairingColor = midfairingMat.color = GarageController.BaseColor(midfairingMat);
        }
        else
        {
            radiatorMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "radiator_1").GetComponent<Renderer>().sharedMaterial;
            prevRadiatorColor = radiatorMat.color = GarageController.BaseColor(radiatorMat);
        }

        // Wraps go first because a non-zero body wrap resets the tank tint to grey. The body
        // colour check below then reads the bodyWrapsNO that this call just stored.
        graphicsPartsSelected = 0;
        GraphicsChange(bikeObj.bodyWrapsTexNo);

        graphicsPartsSelected = 1;
        GraphicsChange(bikeObj.rimWrapsTexNo);

        #region colorLoading

        // Each saved colour is applied only when it is not null, empty or the literal text "null";
        // otherwise the part keeps the base colour set above. For example, frameClr FF6400FF
        // selects slot 0 and paints frameMat (255, 100, 0). partsSelectedNum is left at the last
        // slot used.
        if (bikeObj.frameClr != "null" && bikeObj.frameClr != null && bikeObj.frameClr != string.Empty)
        {
            partsSelectedNum = 0;
            ColorPicker(HexToColor(bikeObj.frameClr));
        }
        if (bikeObj.cageClr != "null" && bikeObj.cageClr != null && bikeObj.cageClr != string.Empty)
        {
            partsSelectedNum = 1;
            ColorPicker(HexToColor(bikeObj.cageClr));
        }
        if (bikeObj.subcageClr != "null" && bikeObj.subcageClr != null && bikeObj.subcageClr != string.Empty)
        {
            partsSelectedNum = 2;
            ColorPicker(HexToColor(bikeObj.subcageClr));
        }
        if (bikeObj.springClr != "null" && bikeObj.springClr != null && bikeObj.springClr != string.Empty)
        {
            partsSelectedNum = 3;
            ColorPicker(HexToColor(bikeObj.springClr));
        }
        if (bikeObj.handleClr != "null" && bikeObj.handleClr != null && bikeObj.handleClr != string.Empty)
        {
            partsSelectedNum = 4;
            ColorPicker(HexToColor(bikeObj.handleClr));
        }
        if (bikeObj.twelsBarClr != "null" && bikeObj.twelsBarClr != null && bikeObj.twelsBarClr != string.Empty)
        {
            partsSelectedNum = 5;
            ColorPicker(HexToColor(bikeObj.twelsBarClr));
        }
        if (bikeObj.visorGlassClr != "null" && bikeObj.visorGlassClr != null && bikeObj.visorGlassClr != string.Empty)
        {
            partsSelectedNum = 7;
            ColorPicker(HexToColor(bikeObj.visorGlassClr));
        }
        if (bikeObj.swingArmColor != "null" && bikeObj.swingArmColor != null && bikeObj.swingArmColor != string.Empty)
        {
            partsSelectedNum = 8;
            ColorPicker(HexToColor(bikeObj.swingArmColor));
        }
        // The body tint is only loaded for wrap 0; with any other wrap the grey from
        // GraphicsChange stays.
        if (bodyWrapsNO == 0 && bikeObj.bodyWrapClr != "null" && bikeObj.bodyWrapClr != null && bikeObj.bodyWrapClr != string.Empty)
        {
            partsSelectedNum = 9;
            ColorPicker(HexToColor(bikeObj.bodyWrapClr));
        }
        if (bikeObj.bikeTypeNo == 0)
        {
            if (bikeObj.midFairingClr != "null" && bikeObj.midFairingClr != null && bikeObj.midFairingClr != string.Empty)
            {
                partsSelectedNum = 6;
                ColorPicker(HexToColor(bikeObj.midFairingClr));
            }
        }
        else
        {
            if (bikeObj.radiatorClr != "null" && bikeObj.radiatorClr != null && bikeObj.radiatorClr != string.Empty)
            {
                partsSelectedNum = 10;
                ColorPicker(HexToColor(bikeObj.radiatorClr));
            }
        }
        #endregion
        // Frame, tank and radiator variants are only switched on types 1 and 2. Type 0 keeps
        // whatever those objects already show.
        if (bikeObj.bikeTypeNo != 0)
        {
            changeFrame(bikeObj.frameNo);
            changeTank(bikeObj.tankNo);
            changeRadiator(bikeObj.radiatorNo);
        }
        // The preset's visorGlassNo chooses the fairing layout 0 to 4 described at changeFairing.
        changeFairing(bikeObj.visorGlassNo);
        changeTail(bikeObj.tailNo);
        changeHandle(bikeObj.handleNo);
        changeCage(bikeObj.cageNo);
        changeDisk(bikeObj.diskRoterNo);
        changeSubCage(bikeObj.subcageNo);
        changeTwelsBar(bikeObj.twelsBarNo);
        changeHandBrake(bikeObj.handBrakeNo);
        changeSprocket(bikeObj.sprocketNo);
        changeSprocketDiameter(bikeObj.sprocketsDiameterNo);
        changeExhoust(bikeObj.exhaustNo);
        // AirIntakeSelect runs after changeFairing, so its renderer toggle on fairing_bottom is
        // the last to run.
        changeTire(bikeObj.tireNo);
        AirIntakeSelect(bikeObj.airIntakeNo);
        EcuSelect(bikeObj.ecuNo);
        // Only the loaded model stays active. A bikeTypeNo outside 0 to 2 matches no case and
        // leaves the models' visibility as it was.
        switch (bikeObj.bikeTypeNo)
        {
            case 0:
                bikeList[0].SetActive(true);
                bikeList[1].SetActive(false);
                bikeList[2].SetActive(false);
                break;
            case 1:
                bikeList[0].SetActive(false);
                bikeList[1].SetActive(true);
                bikeList[2].SetActive(false);
                break;
            case 2:
                bikeList[0].SetActive(false);
                bikeList[1].SetActive(false);
                bikeList[2].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Chooses the bike source in priority order: challenge preset by completed-challenge count,
    /// then a rented preset, then the owned bike for career and higher modes, then the shop preset
    /// for quick modes, and finally shop bike 0 for the main menu when no bike is loaded. The order
    /// of the GameMode values matters for the &gt;= and &lt;= comparisons.
    /// </summary>
    void Start()
    {
        if(MainmenuManager.gameMode == GameMode.challenges || MainmenuManager.gameMode == GameMode.challengesMulti)
        {
            // chalengeComplete picks the preset directly, so it must be between 0 and 18 for the
            // 19 entries.
            bikeObj = JsonUtility.FromJson<BikeObject>(challengersList[MainmenuManager.chalengeComplete]);
        }
        else if(MainmenuManager.gameMode != GameMode.rent && MainmenuManager.rentedBike > 0)
        {
            bikeObj = JsonUtility.FromJson<BikeObject>(RentBikeList[MainmenuManager.rentedBike-1]);
        }
        else if (!SceneManager.GetActiveScene().name.Contains("Mainmenu") && MainmenuManager.gameMode >= GameMode.career)
        {
            // Clamps a saved index that points past the bought bikes. For example, with 3 bikes
            // and storyModeBike 5 it becomes 2 and is written to PlayerPrefs, so the stored value
            // is corrected too. A negative result is raised to 0.
            if (MainmenuManager.bikePurchaseList.Count - 1 < MainmenuManager.storyModeBike)
            {
                MainmenuManager.storyModeBike = MainmenuManager.bikePurchaseList.Count - 1;
                if (MainmenuManager.storyModeBike < 0)
                {
                    MainmenuManager.storyModeBike = 0;
                }
                PlayerPrefs.SetInt("storyModeBike", MainmenuManager.storyModeBike);
            }
            bikeObj = MainmenuManager.bikePurchaseList[MainmenuManager.storyModeBike];
        }
        else if (!SceneManager.GetActiveScene().name.Contains("Mainmenu") && MainmenuManager.gameMode <= GameMode.quickUnlimitedTime)
        {
            // bikeSelected indexes the three shop presets, and index 0 is then replaced by
            // extraBike, as the quick-bike browsers also do.
            bikeObj = JsonUtility.FromJson<BikeObject>(shopbike[MainmenuManager.bikeSelected]);
            if (MainmenuManager.bikeSelected == 0)
            {
                bikeObj = JsonUtility.FromJson<BikeObject>(extraBike[0]);
            }
        }
        else if (SceneManager.GetActiveScene().name.Contains("Mainmenu") && bikeObj == null)
        {
            bikeObj = JsonUtility.FromJson<BikeObject>(shopbike[0]);
        }

        if (bikeObj != null)
        {
            LoadBikeObject();
        }
        // Outside the main menu the bike's x position is set to the checkpoint value, the rider is
        // found, and the menu's saved outfit, helmet and attachments are applied.
        if (!SceneManager.GetActiveScene().name.Contains("Mainmenu"))
        {
            position = bikeList[bikeObj.bikeTypeNo].transform.position;
            position.x = BodyTrigger.checkPointFineshed;
            bikeList[bikeObj.bikeTypeNo].transform.position = position;
            playerObj = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Player");
            ChangeOutFit(MainmenuManager.outfitNum);
            ChangeHelmet(MainmenuManager.helmetNum);
            ChangeHelmetFFAttachment(MainmenuManager.ffAttachNum);
            ChangeHelmetMotoAttachment(MainmenuManager.motoAttachNum);
        }
        // Only single-player challenges replace the gear with the preset for this challenge and
        // play the intro. challengesMulti gets the preset bike but keeps the saved gear.
        if(MainmenuManager.gameMode == GameMode.challenges)
        {
            if (!SceneManager.GetActiveScene().name.Contains("Mainmenu"))
            {
                playerGears = JsonUtility.FromJson<PlayerGears>((challngerOutFits[MainmenuManager.chalengeComplete]).ToString());
                ChangeOutFit(playerGears.OutFit);
                ChangeHelmet(playerGears.Helmet);
                ChangeHelmetFFAttachment(playerGears.ffAttachNum);
                ChangeHelmetMotoAttachment(playerGears.motoAttachNum);

                introCam.SetActive(true);
                // Invoke finds the method by its name string, so renaming ReadRecordEnable stops
                // this call without a compile error.
                Invoke("ReadRecordEnable", 5);
                // GameObject.Find returns only active objects, so once BodyTrigger is turned off
                // here, a later Find for it returns null. SparkController is checked for null
                // first because it may be missing.
                GameObject.Find("BodyTrigger").SetActive(false);
                if (GameObject.Find("SparkController") != null)
                {
                    GameObject.Find("SparkController").SetActive(false);
                }
            }
        }
        // Multiplayer quick and verse runs skip the intro: the trigger and sparks are turned off
        // and ReadRecorder on Body is enabled at once. Unlike the challenge branch,
        // SparkController is not checked for null here.
        if (MainmenuManager.gameMode == GameMode.quickMulti || MainmenuManager.gameMode == GameMode.verseMulti)
        {
            if (!SceneManager.GetActiveScene().name.Contains("Mainmenu"))
            {
                GameObject.Find("BodyTrigger").SetActive(false);
                GameObject.Find("SparkController").SetActive(false);
                GameObject.Find("Body").GetComponent<ReadRecorder>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Runs five seconds into a challenge run: it ends the intro camera and enables ReadRecorder on
    /// the object named Body.
    /// </summary>
    public void ReadRecordEnable()
    {
        introCam.SetActive(false);
        GameObject.Find("Body").GetComponent<ReadRecorder>().enabled = true;
    }

    #region coloring

    /// <summary>
    /// Paints the cached material for the slot in partsSelectedNum, so LoadBikeObject must have
    /// cached the materials first. A slot outside 0 to 10 matches no case and nothing changes. The
    /// colour goes to a shared material, so every renderer using it changes.
    /// </summary>
    public void ColorPicker(Color color)
    {
        switch (partsSelectedNum)
        {
            case 0:
                frameMat.color = color; break;
            case 1:
                cageMat.color = color; break;
            case 2:
                subcageMat.color = color; break;
            case 3:
                springMat.color = color; break;
            case 4:
                handleMat.color = color; break;
            case 5:
                twelsbarMat.color = color; break;
            case 6:
                midfairingMat.color = color; break;
            case 7:
                visorGlassMat.color = color; break;
            case 8:
                swingArmMat.color = color; break;
            case 9:
                tankMat.color = color; break;
            case 10:
                radiatorMat.color = color; break;
        }
    }

    /// <summary>
    /// Formats as uppercase RRGGBBAA, two hex digits per channel. For example, Color32(255, 100, 0,
    /// 255) gives FF6400FF, the same layout as the shop presets.
    /// </summary>
    private string ColorToHex(Color32 color)
    {
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2") + color.a.ToString("X2");
        return hex;
    }

    /// <summary>
    /// Reads only the first six characters as three hex bytes and always sets alpha to 255, so
    /// 0b4f00 and 0b4f00FF both give (11, 79, 0). A string under six characters throws from
    /// Substring; non-hex text throws a FormatException.
    /// </summary>
    private Color HexToColor(string hex)
    {
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, 255);
    }
    #endregion
    /// <summary>
    /// Searches the object itself and all descendants at any depth, inactive ones included, and
    /// returns the first exact name match in hierarchy order. It returns null when nothing matches.
    /// Most callers dereference the result at once, so the named child must exist.
    /// </summary>
    public GameObject getChildGameObject(GameObject fromGameObject, string withName)
    {
        Transform[] ts = fromGameObject.transform.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts) if (t.gameObject.name == withName) return t.gameObject;
        return null;
    }

    /// <summary>
    /// Works on all descendants at every depth, inactive ones included, not just direct children.
    /// Any object whose name matches is turned on; every other descendant, including the chosen
    /// object's own children, is turned off. If no name matches, all of them end up hidden.
    /// </summary>
    public void switchChildGameObjects(GameObject parantObject, string activeChildName)
    {
        Transform[] transforms = parantObject.transform.GetComponentsInChildren<Transform>(true);

        foreach (Transform t in transforms)
        {
            if (t.gameObject.name == activeChildName)
            {
                t.gameObject.SetActive(true);
            }
            //if the gameObject doesn't equal the parent or the child we want to activate then set to false
            else if (t.gameObject.name != parantObject.name)
            {
                t.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Numbers 0 to 2 load shop presets and 3 and above load challenge presets, shifted by three.
    /// For example, 5 loads challengersList[2].
    /// </summary>
    public void ShopBike(int num)
    {
        if(num < 3)
        { 
            bikeObj = JsonUtility.FromJson <BikeObject>(shopbike[num]);

        }
        else
        {
            bikeObj = JsonUtility.FromJson<BikeObject>(challengersList[num-3]);
        }
        LoadBikeObject();
    }

    public void UpMyBike()
    {
        // The bounds check runs before the post-increment, so the old bike is hidden and the next
        // owned bike is shown. bikeList is indexed by the bike's type, as in the garage.
        if (MainmenuManager.storyModeBike < MainmenuManager.bikePurchaseList.Count -1)
        {
            bikeList[MainmenuManager.bikePurchaseList[MainmenuManager.storyModeBike++].bikeTypeNo].SetActive(false);
            bikeObj = MainmenuManager.bikePurchaseList[MainmenuManager.storyModeBike];
            LoadBikeObject();
            bikeList[bikeObj.bikeTypeNo].SetActive(true);
        }
    }

    /// <summary>
    /// Mirrors UpMyBike: the post-decrement hides the current bike before moving back one. At index
    /// 0 nothing changes.
    /// </summary>
    public void DownMyBike()
    {
        if (MainmenuManager.storyModeBike > 0)
        {
            bikeList[MainmenuManager.bikePurchaseList[MainmenuManager.storyModeBike--].bikeTypeNo].SetActive(false);
            bikeObj = MainmenuManager.bikePurchaseList[MainmenuManager.storyModeBike];
            LoadBikeObject();
            bikeList[bikeObj.bikeTypeNo].SetActive(true);
        }
    }

    /// <summary>
    /// Resets the quick-mode choice to index 0 and loads extraBike, the bike that index stands for.
    /// </summary>
    public void QuickPanelBikes()
    {
        bikeObj = JsonUtility.FromJson<BikeObject>(extraBike[0]);
        MainmenuManager.bikeSelected = 0;
        LoadBikeObject();
    }

    /// <summary>
    /// Loads the current bought bike only when logged in and at least one bike is bought; otherwise
    /// bikeObj and the scene are left as they were.
    /// </summary>
    public void MultiPanelBikes()
    {
        if (WebServices.login_status && MainmenuManager.bikePurchaseList.Count > 0)
        {
            bikeObj = MainmenuManager.bikePurchaseList[MainmenuManager.storyModeBike];
            LoadBikeObject();
        }
    }

    /// <summary>
    /// The bound is bikeList.Length - 1, but the new index also reads shopbike. The post-increment
    /// hides the old model before the next one loads. Indexing bikeList by bikeSelected matches the
    /// type-indexed models because shopbike entry i has bikeTypeNo i and extraBike is type 0.
    /// </summary>
    public void UpQuickBike()
    {
        if (MainmenuManager.bikeSelected < bikeList.Length-1)
        {
            bikeList[MainmenuManager.bikeSelected++].SetActive(false);
            bikeObj = JsonUtility.FromJson<BikeObject>(shopbike[MainmenuManager.bikeSelected]);
            if (MainmenuManager.bikeSelected == 0)
            {
                bikeObj = JsonUtility.FromJson<BikeObject>(extraBike[0]);
            }
            LoadBikeObject();
            bikeList[MainmenuManager.bikeSelected].SetActive(true);
        }
    }

    /// <summary>
    /// Mirrors UpQuickBike downward; returning to index 0 loads extraBike instead of shopbike[0].
    /// </summary>
    public void DownQuickBike()
    {
        if (MainmenuManager.bikeSelected > 0)
        {
            bikeList[MainmenuManager.bikeSelected--].SetActive(false);
            bikeObj = JsonUtility.FromJson<BikeObject>(shopbike[MainmenuManager.bikeSelected]);
            if (MainmenuManager.bikeSelected == 0)
            {
                bikeObj = JsonUtility.FromJson<BikeObject>(extraBike[0]);
            }
            LoadBikeObject();
            bikeList[MainmenuManager.bikeSelected].SetActive(true);
           
        }
    }
    /// <summary>
    /// StartCoroutine is given the method name as a string, so renaming MultiData breaks this call
    /// without a compile error.
    /// </summary>
    public void MultiDataCall()
    {
        StartCoroutine("MultiData");
    }
   /// <summary>
   /// Posts {"mode":"freestyle"}, or longeststoppie when multiplayerMode is 1 (any other value
   /// keeps freestyle), along with the session cookie. It waits for the reply and, on success,
   /// loads the returned bike. The result goes into the static bikeObj and bikeList, replacing the
   /// bike loaded before.
   /// </summary>
   public IEnumerator MultiData()
    {
        string mode = "freestyle";
        if (MainmenuManager.multiplayerMode == 1)
        {
            mode = "longeststoppie";
        }

        string encoded_string = "{\"mode\":\"" + mode + "\"}";
        byte[] encoded_string_bytes = Encoding.ASCII.GetBytes(encoded_string.ToCharArray());
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        headers.Add("Cookie", WebServices.cookie);

        WWW www = new WWW(WebURL.getRiders, encoded_string_bytes, headers);
        // Yielding the request suspends the coroutine until the download finishes or fails.
        yield return www;
        if (www.error != null)
        {
            // On a network error the coroutine only passes the message on; no camera or bike
            // changes.
            WWWErrorHandler.InternetIssue(www.error);
        }
        else
        {

            json_data = JSON.Parse(www.text);
            // ToString returns the node's JSON text, quotes included, so the status is matched
            // with Contains rather than equality. The keys removed below are status and score
            // fields; what remains is read as BikeObject fields.
            if (json_data["result"].ToString().Contains("success"))
            {
                oppBike = true;
                json_data.Remove("result");
                json_data.Remove("HighScore");
                json_data.Remove("LongestStoppie");
                json_data.Remove("longeststoppie_score");
                json_data.Remove("freestyle_score");
                json_data.Remove("bikeno_for_freestyle");
                json_data.Remove("bikeno_for_longeststoppie");
                // The render camera is turned off before loading and the opponent camera and bike
                // turned on after, so the opponent view appears only once the bike is built.
                rendCam.SetActive(false);
                bikeObj = JsonUtility.FromJson<BikeObject>(json_data.ToString());
                LoadBikeObject();
                oppCam.SetActive(true);
                oppBikernd.SetActive(true);
            }
        }
        // Dispose runs after both the error and the success branches, so the request is released
        // either way.
        www.Dispose();
    }
}
