namespace Common
{
    /// <summary>
    /// The kind of save. The business classes pass one spelling and their DAL classes test another,
    /// so every spelling of one kind shares its value.
    /// </summary>
    public enum EntryEnum
    {
        New = 1,
        Insert = New,
        INSERT = New,
        NEW = New,
        ADDNEW = New,
        Add = New,
        AddEntry = New,
        Modify = 2,
        Update = Modify,
        UPDATE = Modify,
        MODIFY = Modify,
        EDIT = Modify,
        Edit = Modify,
        UpdateEntry = Modify,
        Delete = 3,
        DELETE = Delete
    }
}
