/*
 * Numbers seven form field kinds from 0 to 6 as int values.
 */
namespace QUANETIX.BT.Framework
{
    public enum FormFieldType : int
    {
        文本 = 0,
        单选 = 1,
        多选 = 2,
        下拉框 = 3,
        图片上传 = 4,
        文本域 = 5,
        富文本 = 6,
    }
}
