namespace KinectDAL {
    using System;
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class KinectEntities_resource {
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        private static readonly  System.Collections.Concurrent.ConcurrentDictionary<string, global::System.Resources.ResourceManager> Resources = new System.Collections.Concurrent.ConcurrentDictionary<string, global::System.Resources.ResourceManager>();
        
        private static readonly Func<string, global::System.Resources.ResourceManager, global::System.Resources.ResourceManager> keepExisting = (key, existingVal) => existingVal;
        
        internal KinectEntities_resource() {
		}
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager(Tables_KinectEntities table) {
			var key = table.ToString();
			if (!Resources.ContainsKey(key))
			{
                Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                string asmName = asm.GetName().Name;
			    Resources.AddOrUpdate(key,
                    new global::System.Resources.ResourceManager(asmName + "." + key + "_resource", asm),
                    keepExisting);
			}
			return Resources[key];
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Setting_AddNew {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_AddNew", resourceCulture);
            }
        }
        
        public static string Setting_AddNew_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_AddNew_Page_Title", resourceCulture);
            }
        }
        
        public static string Setting_Edit {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Edit", resourceCulture);
            }
        }
        
        public static string Setting_Edit_Param(string Name) {
            return  string.Format(Setting_Edit, Name);
        }
        
        public static string Setting_Edit_Title {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Edit_Title", resourceCulture);
            }
        }
        
        public static string Setting_Edit_Title_Param(string Name) {
            return  string.Format(Setting_Edit_Title, Name);
        }
        
        public static string Setting_Edit_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Edit_Page_Title", resourceCulture);
            }
        }
        
        public static string Setting_Edit_Page_Title_Param(string Name) {
            return  string.Format(Setting_Edit_Page_Title, Name);
        }
        
        public static string Setting_View {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_View", resourceCulture);
            }
        }
        
        public static string Setting_View_Param(string Name) {
            return  string.Format(Setting_View, Name);
        }
        
        public static string Setting_View_Title {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_View_Title", resourceCulture);
            }
        }
        
        public static string Setting_View_Title_Param(string Name) {
            return  string.Format(Setting_View_Title, Name);
        }
        
        public static string Setting_View_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_View_Page_Title", resourceCulture);
            }
        }
        
        public static string Setting_View_Page_Title_Param(string Name) {
            return  string.Format(Setting_View_Page_Title, Name);
        }
        
        public static string Setting_Delete {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Delete", resourceCulture);
            }
        }
        
        public static string Setting_Delete_Param(string Name) {
            return  string.Format(Setting_Delete, Name);
        }
        
        public static string Setting_Delete_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Delete_Page_Title", resourceCulture);
            }
        }
        
        public static string Setting_Delete_Page_Title_Param(string Name) {
            return  string.Format(Setting_Delete_Page_Title, Name);
        }
        
        public static string Setting_Confirm_Delete_Name {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Confirm_Delete_Name", resourceCulture);
            }
        }
        
        public static string Setting_Confirm_Delete_Name_Param(string Name) {
            return  string.Format(Setting_Confirm_Delete_Name, Name);
        }
        
        public static string Setting_Export {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Export", resourceCulture);
            }
        }
        
        public static string Setting_List {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_List", resourceCulture);
            }
        }
        
        public static string Setting_List_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_List_Page_Title", resourceCulture);
            }
        }
        
        public static string Setting_Search {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Search", resourceCulture);
            }
        }
        
        public static string Setting_Found_Multi {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Found_Multi", resourceCulture);
            }
        }
        
        public static string Setting_Found_Multi_Param(string Name) {
            return  string.Format(Setting_Found_Multi, Name);
        }
        
        public static string Setting_Found_Generic(int Count) {
            switch (Count) {
                case 0:
                    return Setting_Found_Zero;
                case 1:
                    return Setting_Found_One;
                default:
                    return Setting_Found_Multi_Param(Count.ToString());
            }
        }
        
        public static string Setting_Found_One {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Found_One", resourceCulture);
            }
        }
        
        public static string Setting_Found_Zero {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Found_Zero", resourceCulture);
            }
        }
        
        public static string Setting_Save {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Save", resourceCulture);
            }
        }
        
        public static string Setting_Save_Error {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Save_Error", resourceCulture);
            }
        }
        
        public static string Setting_Delete_Error {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Delete_Error", resourceCulture);
            }
        }
        
        public static string Setting_NotFind {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_NotFind", resourceCulture);
            }
        }
        
        public static string Setting_Name_One {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Name_One", resourceCulture);
            }
        }
        
        public static string Setting_Name_Multi {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Name_Multi", resourceCulture);
            }
        }
        
        public static string Setting_Details {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Details", resourceCulture);
            }
        }
        
        public static string Setting_Actions {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_Actions", resourceCulture);
            }
        }
        
        public static string Setting_IDSetting_Label {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_IDSetting_Label", resourceCulture);
            }
        }
        
        public static string Setting_IDSetting_Required {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_IDSetting_Required", resourceCulture);
            }
        }
        
        public static string Setting_IDSetting_Choose {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_IDSetting_Choose", resourceCulture);
            }
        }
        
        public static string Setting_NameSetting_Label {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_NameSetting_Label", resourceCulture);
            }
        }
        
        public static string Setting_NameSetting_Required {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_NameSetting_Required", resourceCulture);
            }
        }
        
        public static string Setting_NameSetting_Choose {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_NameSetting_Choose", resourceCulture);
            }
        }
        
        public static string Setting_ValueSetting_Label {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_ValueSetting_Label", resourceCulture);
            }
        }
        
        public static string Setting_ValueSetting_Required {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_ValueSetting_Required", resourceCulture);
            }
        }
        
        public static string Setting_ValueSetting_Choose {
            get {
                return ResourceManager(Tables_KinectEntities.Setting).GetString("Setting_ValueSetting_Choose", resourceCulture);
            }
        }
        
        public static string UserFile_AddNew {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_AddNew", resourceCulture);
            }
        }
        
        public static string UserFile_AddNew_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_AddNew_Page_Title", resourceCulture);
            }
        }
        
        public static string UserFile_Edit {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Edit", resourceCulture);
            }
        }
        
        public static string UserFile_Edit_Param(string Name) {
            return  string.Format(UserFile_Edit, Name);
        }
        
        public static string UserFile_Edit_Title {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Edit_Title", resourceCulture);
            }
        }
        
        public static string UserFile_Edit_Title_Param(string Name) {
            return  string.Format(UserFile_Edit_Title, Name);
        }
        
        public static string UserFile_Edit_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Edit_Page_Title", resourceCulture);
            }
        }
        
        public static string UserFile_Edit_Page_Title_Param(string Name) {
            return  string.Format(UserFile_Edit_Page_Title, Name);
        }
        
        public static string UserFile_View {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_View", resourceCulture);
            }
        }
        
        public static string UserFile_View_Param(string Name) {
            return  string.Format(UserFile_View, Name);
        }
        
        public static string UserFile_View_Title {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_View_Title", resourceCulture);
            }
        }
        
        public static string UserFile_View_Title_Param(string Name) {
            return  string.Format(UserFile_View_Title, Name);
        }
        
        public static string UserFile_View_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_View_Page_Title", resourceCulture);
            }
        }
        
        public static string UserFile_View_Page_Title_Param(string Name) {
            return  string.Format(UserFile_View_Page_Title, Name);
        }
        
        public static string UserFile_Delete {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Delete", resourceCulture);
            }
        }
        
        public static string UserFile_Delete_Param(string Name) {
            return  string.Format(UserFile_Delete, Name);
        }
        
        public static string UserFile_Delete_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Delete_Page_Title", resourceCulture);
            }
        }
        
        public static string UserFile_Delete_Page_Title_Param(string Name) {
            return  string.Format(UserFile_Delete_Page_Title, Name);
        }
        
        public static string UserFile_Confirm_Delete_Name {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Confirm_Delete_Name", resourceCulture);
            }
        }
        
        public static string UserFile_Confirm_Delete_Name_Param(string Name) {
            return  string.Format(UserFile_Confirm_Delete_Name, Name);
        }
        
        public static string UserFile_Export {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Export", resourceCulture);
            }
        }
        
        public static string UserFile_List {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_List", resourceCulture);
            }
        }
        
        public static string UserFile_List_Page_Title {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_List_Page_Title", resourceCulture);
            }
        }
        
        public static string UserFile_Search {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Search", resourceCulture);
            }
        }
        
        public static string UserFile_Found_Multi {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Found_Multi", resourceCulture);
            }
        }
        
        public static string UserFile_Found_Multi_Param(string Name) {
            return  string.Format(UserFile_Found_Multi, Name);
        }
        
        public static string UserFile_Found_Generic(int Count) {
            switch (Count) {
                case 0:
                    return UserFile_Found_Zero;
                case 1:
                    return UserFile_Found_One;
                default:
                    return UserFile_Found_Multi_Param(Count.ToString());
            }
        }
        
        public static string UserFile_Found_One {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Found_One", resourceCulture);
            }
        }
        
        public static string UserFile_Found_Zero {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Found_Zero", resourceCulture);
            }
        }
        
        public static string UserFile_Save {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Save", resourceCulture);
            }
        }
        
        public static string UserFile_Save_Error {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Save_Error", resourceCulture);
            }
        }
        
        public static string UserFile_Delete_Error {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Delete_Error", resourceCulture);
            }
        }
        
        public static string UserFile_NotFind {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_NotFind", resourceCulture);
            }
        }
        
        public static string UserFile_Name_One {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Name_One", resourceCulture);
            }
        }
        
        public static string UserFile_Name_Multi {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Name_Multi", resourceCulture);
            }
        }
        
        public static string UserFile_Details {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Details", resourceCulture);
            }
        }
        
        public static string UserFile_Actions {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_Actions", resourceCulture);
            }
        }
        
        public static string UserFile_IDFile_Label {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_IDFile_Label", resourceCulture);
            }
        }
        
        public static string UserFile_IDFile_Required {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_IDFile_Required", resourceCulture);
            }
        }
        
        public static string UserFile_IDFile_Choose {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_IDFile_Choose", resourceCulture);
            }
        }
        
        public static string UserFile_NameFile_Label {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_NameFile_Label", resourceCulture);
            }
        }
        
        public static string UserFile_NameFile_Required {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_NameFile_Required", resourceCulture);
            }
        }
        
        public static string UserFile_NameFile_Choose {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_NameFile_Choose", resourceCulture);
            }
        }
        
        public static string UserFile_PathFile_Label {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_PathFile_Label", resourceCulture);
            }
        }
        
        public static string UserFile_PathFile_Required {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_PathFile_Required", resourceCulture);
            }
        }
        
        public static string UserFile_PathFile_Choose {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_PathFile_Choose", resourceCulture);
            }
        }
        
        public static string UserFile_CreatedDate_Label {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_CreatedDate_Label", resourceCulture);
            }
        }
        
        public static string UserFile_CreatedDate_Required {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_CreatedDate_Required", resourceCulture);
            }
        }
        
        public static string UserFile_CreatedDate_Choose {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_CreatedDate_Choose", resourceCulture);
            }
        }
        
        public static string UserFile_SavedInCloud_Label {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_SavedInCloud_Label", resourceCulture);
            }
        }
        
        public static string UserFile_SavedInCloud_Required {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_SavedInCloud_Required", resourceCulture);
            }
        }
        
        public static string UserFile_SavedInCloud_Choose {
            get {
                return ResourceManager(Tables_KinectEntities.UserFile).GetString("UserFile_SavedInCloud_Choose", resourceCulture);
            }
        }
    }
}
