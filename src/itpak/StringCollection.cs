using System;

namespace itpak
{
    // 문자열 배열을 컬렉션으로 처리하기 위한 클래스
    // CollectionBase : 상속하면 캡슐화된 List(ArrayList)를 사용할 수 있음.
    // 캡슐화된 내부 컬렉션을 외부에서 사용할 수 있도록 재구성하는 작업을 수행

    public class StringCollection : System.Collections.CollectionBase
    {
        // 인덱서
        public string this[int index]
        {
            // Items are stored as object, and ToString returns the text. A null entry throws here.
            get => List[index].ToString();
            set => List[index] = value;
        }

        #region 메서드
        // 값을 삽입
        public void Insert(string value, int position = -1)
        {
            // Position -1 appends to the end, and any other value inserts at that index. Positions
            // past Count throw.
            if (position == -1)
            {
                List.Add(value);
            }
            else
            {
                List.Insert(position, value);
            }
            
        }
        #endregion

        // 값이 들어있는 위치 찾기
        public int IndexOf(string value)
        {
            return List.IndexOf(value);
        }
    }
}
