namespace pDocAnnotatorDuoManualOriginator
{
    /// <summary>
    /// An entry of the documents list box: the list shows itemText, itemValue holds the PDF path.
    /// </summary>
    public class pListBoxItem
    {
        public string itemText;
        public string itemValue;

        public override string ToString()
        {
            return itemText;
        }
    }
}
