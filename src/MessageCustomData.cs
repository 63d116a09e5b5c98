/*
 * Wraps a message's custom fields in string properties that are read once from a parsed JSON
 * object, and adds a ToString for logging.
 */
using System;

public class MessageCustomData{
    /// <summary>
    /// This private parameterless constructor leaves every property null, so outside code must use
    /// the JSON constructor.
    /// </summary>
    MessageCustomData(){

    }
    /// <summary>
    /// Each property takes the .str of its snake_case key, and because the setters are private,
    /// values can only be set here.
    /// </summary>
    public MessageCustomData(JSONObject data){
        Title               = data ["title"].str;
        Description         = data ["description"].str;
        ImageUrl            = data ["image_url"].str;
        CustomAction        = data ["custom_action"].str;
        OnClickTargetUrl    = data ["on_click_target_url"].str;
        OnClickTargetMenu   = data ["on_click_target_menu"].str;
    }

    public string Description           { get; private set; }
    public string Title                 { get; private set; }
    public string ImageUrl              { get; private set; }
    public string CustomAction          { get; private set; }
    public string OnClickTargetUrl      { get; private set; }
    public string OnClickTargetMenu     { get; private set; }

    /// <summary>
    /// The output follows the format indices, so Description comes before Title even though Title
    /// is read first.
    /// </summary>
    public override string ToString(){
        return String.Format("[MessageCustomData: Description={0}, Title={1}, ImageUrl={2}, CustomAction={3}, OnClickTargetUrl={4}, OnClickTargetMenu={5}]", Description, Title, ImageUrl, CustomAction, OnClickTargetUrl, OnClickTargetMenu);
    }
}
