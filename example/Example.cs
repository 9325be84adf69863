namespace WindowsFormsApplication1
{
    using System;

    internal static class Example
    {
        // Example.exe FIND < file.csv: for each line, the count of FIND, the field count, the fields quoted.
        private static void Main(string[] args)
        {
            string line;
            while (null != (line = Console.ReadLine()))
            {
                // Left empty when the line is rejected (-1) or the split throws (0).
                string[] my_fields = new string[0];
                int retVal = CommonFunc.my_csv_to_array_buff(line, ref my_fields);
                Console.WriteLine(CommonFunc.my_Count_String(line, args[0]) + "\t" + retVal + "\t"
                    + string.Join(",", Array.ConvertAll(my_fields, CommonFunc.my_Enclose_Double_Quotes)));
            }
        }
    }
}
