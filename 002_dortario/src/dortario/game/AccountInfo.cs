/*
 * Holds one account's login fields. The constructor and UpdateAccountInfo share one assignment
 * path, so a refresh replaces every field.
 */
namespace Dortario.Game
{
    public class AccountInfo
    {
        private string _token;
        private int _isNew;
        private ulong _uid;
        private string _name;
        private bool _bindGoogle;
        public int IsNew => _isNew;
        public ulong Uid => _uid;
        public string Name => _name;
        public bool BindGoogle => _bindGoogle;
        
        public AccountInfo(string token, int isNew, ulong uid, string name, int bindGoogle)
        {
            UpdateAccountInfo(token, isNew, uid, name, bindGoogle);
        }

        public void UpdateAccountInfo(string token, int isNew, ulong uid, string name, int bindGoogle)
        {
            _token = token;
            _isNew = isNew;
            _uid = uid;
            _name = name;
            // Only 1 counts as bound; 0 or any other value reads as false.
            _bindGoogle = bindGoogle == 1;
        }

        //绑定成功的时候设置 服务器会推送数据
        public void SetGoogleBind(bool bind)
        {
            _bindGoogle = bind;
        }
    }
}
