namespace DevExpress.UserSkins {
    public class QualaLin {
        public QualaLin() {
        }
        /// <summary>
        /// Each read builds a new two-element array, so one caller's changes never reach later
        /// reads.
        /// </summary>
        public string[] SkinInfo1 {
            get {
                return new string[] { "QualaLinGeneral", "appxgeneral." };
            }
        }
    }
}
