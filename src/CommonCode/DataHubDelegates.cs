namespace NORNEREN.CommonCode
{
    //delegate and events
    public delegate void OverdueItemsChecked(int count);           
}
