    /// <summary>
    /// Global-namespace caller record, distinct from POSRest.callIDDef, which has identical fields.
    /// </summary>
    public struct callIDDef {
        public string Date;
        public string Time;
        public string Phone;
        public string Name;
    }
