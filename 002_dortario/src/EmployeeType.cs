/*
 * Employee roles 1 to 6, from combined processing and sale to supervisor; 0 is default.
 */
using Dortario;

public enum EmployeeType
{
    [EnumName("默认")]
    None = 0,

    [EnumName("生产+销售")]
    ProcessingAndSale = 1,

    [EnumName("生产")]
    Processing = 2,

    [EnumName("销售")]
    Sale = 3,

    [EnumName("供应链")]
    Production = 4,

    [EnumName("物流")]
    Delivery = 5,

    [EnumName("管理咨询")]
    Supervisor = 6,
}
