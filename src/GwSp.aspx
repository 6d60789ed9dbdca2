<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwSp.aspx.cs" Inherits="_GwSp" EnableSessionState="True"
    MasterPageFile="~/Main.master" %>

<%@ Import Namespace="System.Web.Profile" %>
<asp:Content ID="Content3" ContentPlaceHolderID="head" runat="Server">

    <script>
        $(function () {
        });
    </script>

    <script type="text/javascript">
        var apiDomain =<%=Newtonsoft.Json.JsonConvert.SerializeObject(System.Configuration.ConfigurationManager.AppSettings["serverIp"])%>;
            var apList =<%=Newtonsoft.Json.JsonConvert.SerializeObject(ApList)%>;
            var opList =<%=Newtonsoft.Json.JsonConvert.SerializeObject(OpList)%>;
            var diverterList =<%=Newtonsoft.Json.JsonConvert.SerializeObject(DiverterList)%>;
        $(function () {

            Array.prototype.remove = function (val) {
                var index = this.indexOf(val);
                if (index > -1) {
                    this.splice(index, 1);
                }
            };
            $("#weight_select").change(function () {
                var wMax = $(this).val();
                var wsTotal =0,wTotal = 0;
                var wTotalTem=null;
                $(".weight-total").each(function(){
                    wTotalTem=$(this).val();
                    if(wTotalTem!=null&&wTotalTem!=""){
                        wsTotal=+wTotalTem;
                        var wTotalS=wsTotal*wMax/100;
                        if(wTotalS>1){
                            $(this).val(Math.round(wTotalS));
                        }else{
                            $(this).val("1");
                        }
                    }
                });
            });
            $("#moOption").delegate(".action-delete", "click", function () {
                $(this).parents(".form-horizontal").remove();
                parseMoOption();
            });
            $("#moOption").delegate("select", "change", function () {
                parseMoOption();
            });

            $("#btnSave").click(function () {
                var meet = true;
                $("#group_form .required").each(function () {
                    var val = $(this).val();
                    if (val == "") {
                        meet = false;
                        $(this).parents(".form-group").addClass("has-error");
                    } else {
                        $(this).parents(".form-group").removeClass("has-error");
                    }
                });
                if (!meet) {
                    return;
                }
                parseMoOption();
                $("#group_form").ajaxSubmit({
                    dataType: "JSON",
                    success: function (data) {
                        if (data.success == true) {
                            location.reload();
                        } else {
                            alert(data.errorMessage);
                        }
                    }
                });
            });

            //删除
            $(".action-delete-client").click(function () {
                var clientID = $(this).data("client");
                if (confirm("此操作会删除客户数据")) {
                    $.getJSON("ClientDeleteHandler.ashx", { "clientID": clientID }, function (data) {
                        if (data.success == true) {
                            location.href = "GwClient.aspx";
                        }
                        else {
                            alert(data.errorMessage);
                        }
                    });
                }
            });
            $("#btAddMoOption").click(function () {
                alert("已废弃,不应再使用");
                apendMoOption({});
            });

            //显示预览框
            $("#btAddMoOption2").click(function () {
                $("#myModal").modal();
            });
            $("#moOption2").delegate(".action-delete", "click", function () {
                $(this).parent("div").remove();
                parseMoOption2();
            });
            $(".number").number(true);

            //function，追加Mo规则
            $("#btAddMoOption2").click(function () {
                moContainer.addRule({ op: opList, "adv": "0", "al": "", "ap": "", "keys": "", "opid": "" });
                parseMoOption2();
            });

            //function: 追加黑名单
            $("#btnAddBlockList").click(function () {
                $("#blackList").append($("#blockListTemplate").render());
            });

            //function: 追加OP权重模板
            $("#btnAddOPMap").click(function () {
                $("#opList").append($("#OPMapTemplate").render({ op: opList, al: 0, ap: '', keys: '', opid: '' }));
                var opar = [];
                $("select[name=opid]").each(function () {
                    opar.push($(this).val());
                    $("select[name=opid]").find("option[value=" + $(this).val() + "]").hide();
                });
                $("select[name=opid]").find("option:visible").each(function () {
                    if ($(this).val() == opar[0]) {
                        $(this).hide();
                    }
                });
            });
            //function: 去除OP权重模板
            $("#opList").delegate(".action-delete", "click", function () {
                $(this).parents(".form-horizontal").remove();

                $("#opList select[name=opid] option").each(function () {
                    $(this).show();
                });
                var opar = [];
                $("select[name=opid]").each(function () {
                    opar.push($(this).val());
                    $("select[name=opid]").find("option[value=" + $(this).val() + "]").hide();
                });
                $("select[name=opid]").find("option:visible").each(function () {
                    if ($(this).val() == opar[0]) {
                        $(this).hide();
                    }
                });
            });


            $("#btnSaveBlockList").click(function () {
                $("#blockTable tr").remove();
                $("#blackList .blockList").each(function () {
                    $("#blockTable").append($("#blockListRowTemplate").render({ blockInfo: $(this).val() }));
                });
            });
            //格式化对象到表格
            $("#formatPhone").click(function () {
                formatPhone($(this).prev("textarea"));
            });
        });
        function formatPhone($element) {
            var text = $element.val();
            var array = text.split(/\r?\n/);
            $element.val("");
            for (var i = 0; i < array.length; i++) {
                if (i % 20 == 0 && i > 0) {
                    $element.val($element.val().substr(0, $element.val().length - 1) + "\n" + array[i]);
                }
                else {
                    if (i == 0) {
                        $element.val(array[i]);
                    }
                    else
                        $element.val($element.val() + "," + array[i]);
                }
            }
        }

        function genClientSelector() {
            var html = '';
            //循环添加
            $(function () {
                $(".action-rename").click(function () {
                    var clientID = $(this).data("client");
                    $("#txt_ClientName").val($(this).data("name"));
                    $("#modal_rename").modal();
                    $(".action-rename-confirm").data("client", clientID);
                });

                $(".action-rename-confirm").click(function () {
                    if ($('#currentPassword').val() == $('#newPassword').val()) {
                        $('#currentPassword').parents('.form-group').addClass('has-error');
                        alert("请确认原密码和新密码是不是相同");
                        return;
                    }

                    $("#form_password").ajaxSubmit({
                        dataType: "JSON",
                        success: function (data) {
                            if (data.success == true) {
                                alert(data.message);
                                $("#modal_rename").modal("hide");
                            } else {
                                alert(data.message);
                            }
                        }
                    });
                });
            });
        }




        function apendMoOption(data) {
            var sb = '';
            sb += '<div class="form-horizontal row">';
            sb += '  <div class="col-md-5">';
            sb += '    <div class="form-group">';
            sb += '      <label class="col-md-2 control-label">通道选择</label>';
            sb += '      <select class="form-control" name="OpID">';
            $(opList).each(function () {
                var selected = "";
                if (this.OpID == data.opid) {
                    selected = "selected";
                }
                sb += '<option value="' + this.OpID + '" ' + selected + ' >' + this.OpID + ' - ' + this.OpName + '</option>';
            })
            sb += '      </select>';
            sb += '    </div>';
            sb += '  </div>';
            sb += '  <div class="col-md-3">';
            sb += '    <label for="ccount1" class="white-space">扣费起始长度</label>';
            sb += '    <div class="input-group">';
            sb += '      <input type="text" class="form-control number" name="BeginIndex" value="' + data.al + '"/>';
            sb += '      <span class="input-group-addon"> 位 </span> ';
            sb += '    </div>';
            sb += '   </div>';
            sb += '  <div class="col-md-3">';
            sb += '    <label for="ccount1" class="white-space">扣费结束长度</label>';
            sb += '    <div class="input-group">';
            sb += '      <input type="text" class="form-control" name="EndIndex" value="' + data.ap + '" />';
            sb += '      <span class="input-group-addon"> 位 </span> ';
            sb += '    </div>';
            sb += '   </div>';
            sb += '    <label for="ccount1" class="white-space">关键字优先匹配</label>';
            sb += '    <textarea type="text" class="form-control" name="Keys" placeholder="关键字以英文分号隔开" >' + data.keys + '</textarea>';
            sb += '  </div>';
            sb += '  <div class="col-md-1"> <a href="javascript:;" class="btn btn-danger btn-block action-delete">删除</a> </div>';
            sb += '</div>';
            $("#moOption").append(sb);
        }

        function parseMoOption2() {
            $("#moOptionContent").val(moContainer.getRules());
        }

        function parseMoOption() {
            var moOptionList = [];
            $(".form-horizontal", $("#moOption")).each(function () {
                var OpID = $("select[name=OpID]", $(this)).val();
                var BeginIndex = $("input[name=BeginIndex]", $(this)).val();
                var EndIndex = $("input[name=EndIndex]", $(this)).val();
                var Keys = $("textarea[name=Keys]").val();
                var item = { OpID: OpID, BeginIndex: BeginIndex, EndIndex: EndIndex, Keys: Keys };
                moOptionList.push(item);
            });

            $("#txtMoOptionList").val(JSON.stringify(moOptionList));
        }

        function switchNumberResposeType(tag) {
            $(tag).css("border-color", "#77EEFF");
            $(tag).siblings().css("border-color", "#EEEEEE");
            $(tag).siblings().find(".switchBtnF,.switchBtnT").removeClass("active");
            $(tag).find(".switchBtnF,.switchBtnT").addClass("active");
            $("#selectNumberResposeType").val($(tag).attr("value"));
            $(".divBlockList").toggleClass("hidden");
        }

    </script>

    <script type="text/template" id="pwdChangeTemplate">
    <div id="spNameTemplate" class="modal-dialog">
    <div class="modal-content">
      <div class="modal-header">
        <h3 class="modal-title" id="My">帐号修改</h3> <!--设{帐号} 密码-->
      </div>
      <div class="modal-body">
        <div class="form-group">
          <label for="p_id" class="col-md-4 control-label" >帐号ID</label>
          <div class="col-md-7">
            <input name="SpID" type="text" id="spId" class="form-control required" placeholder="" maxlength="12">
          </div>
        </div>
        <div class="form-group">
          <label for="p_name" class="col-md-4 control-label">密码</label>
          <div class="col-md-7">
            <input name="ClientName" type="text" id="clientName" class="form-control required" placeholder="" maxlength="100">
          </div>
        </div>
      </div>
      <div class="modal-footer">
        <a href="javascript:;" class="btn btn-default" data-dismiss="modal">取消</a>
        <a href="javascript:;" class="btn btn-primary role-edit" id="btnSave">确定</a>
      </div>
    </div>
    </div>
    </script>
    <script type="text/template" id="msgTemplate">
    <table border="0" cellpadding="0" cellspacing="0" class="sms-preview">
        <tr>
            <td colspan="1">顾客{ApList}：</td>
        </tr>
        <tr>
        </tr>
        <tr>
            <td>您的验证码是：888？期待您来哦！样例商户</td>
        </tr>
        <tr>
            <td>共计<i>70</i>字，<i>1</i>条（短信签名算在70字以内）</td>
        </tr>
        <tr>
            <td><a href="javascript:;">回复N退订</a></td>
        </tr>
    </table>
    </script>
    <script type="text/template" id="OPMappingTemplate">
        <tr>
            <td>
                <select class="form-control" name="OPID">
                    {{html OpList}}
                </select></td>
            <td><input type="text" class="form-control required number" name="OPWeight"
                title="权重相当于数字+ - ，权重越高获得的量越多价格越低" value="0" /></td>
            <td>
                <input class="form-control" type="text" name="OPMinPrice" value="-1" /></td>
            <td><a href="javascript:;" class="btn btn-sm btn-danger action-remove-op">移除通道</a></td>
        </tr>
    </script>
</asp:Content>
<asp:Content ID="Content4" ContentPlaceHolderID="title" runat="Server">客户账号信息配置</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="content" runat="Server">
 <div id="main-body" class="table-responsive">
        <form class="form-horizontal" id="group_form" method="post" action="GwSp.aspx">
        <div class="row">
        <div class="col-md-10 col-md-offset-1">
        <div class="page-header">
        <h4>配置基础信息</h4>
        </div>

        <div class="form-group">
            <label class="col-md-2 control-label">帐号ID</label>
            <div class="col-md-7">
                <input name="SpID" type="text" id="spId" class="form-control required" placeholder="" maxlength="12">
            </div>
        </div>
        <div class="form-group">
            <label class="col-md-2 control-label">帐号名称</label>
            <div class="col-md-7">
                <input name="SpName" type="text" id="spName" class="form-control" placeholder="" >
            </div>
        </div>
        <div class="form-group">
            <label class="col-md-2 control-label">下行费率</label>
            <div class="col-md-4">
            	<input name="Fee" class="form-control required number" type="text" placeholder="">
            </div>
        </div>
        <div class="form-group">
            <label class="col-md-2 control-label">创建时间</label>
            <div class="col-md-5">
                <input class="form-control" readonly name="Regtime" type="text" id="spStatus" >
            </div>
        </div>
        <div class="form-group">
            <label class="col-md-2 control-label">最后登录时间</label>
            <div class="col-md-5">
                <input class="form-control" readonly name="LastLogin" type="text" id="sppLastLogin" placeholder="">
            </div>
        </div>
        <div class="form-group">
            <label class="col-md-2 control-label">注意: 确认操作选项后再提交</label>
            <div class="col-md-5">
                 <a class="btn btn-danger action-form-submit">确认提交</a>
            </div>
        </div><span class="space20"></span>
        </div>
    </div>
    <div class="row">
        <div class="col-md-8">
        <div class="page-header">
            <h4>客户权重下发配置 <small>请确认是否存在存在重复提交,造成权重相加</small>
            <select id="weight_select" class="form-control" name="OPID">
                <option value="0.25">25%</option>
                <option value="0.5">50%</option>
                <option value="0.75">75%</option>
                <option value="1">100%</option>
            </select>
            </h4>
            
            
        </div>
        <table id="table_weight" class="table table-striped table-hover">
            <thead>
                <tr>
                    <th>负载通道</th>
                    <th>通道权重 +/-</th>
                    <th>价格下限</th>
                    <th width="10%">操作</th>
                </tr>
            </thead>
            <tbody id="">
               <%= GetOpOptions(0) %> 
            </tbody>
        </table>
        </div>
    </div>
    <div class="row">
        <div class="col-md-8">
            <div class="page-header">
            <h4>客户MO通道下发配置</h4>
            </div>
        <table id="table_mo2" class="table table-striped table-hover">
            <thead>
                <tr>
                    <th>负载通道</th>
                    <th>扣费起始长度</th>
                    <th>扣费结束长度</th>
                    <th width="10%">操作</th>
                </tr>
            </thead>
            <tbody id="tbody_mo">
                   <%= GetOpOptions(0) %>
            </tbody>
        </table>
 
        </div>
    </div>
    <div class="row">
        <div class="col-md-8">
        <table id="table_op3" class="table table-striped table-hover">
            <thead>
                <tr>
                    <th>负载通道</th>
                    <th>通道权重 +/-</th>
                    <th>价格下限</th>
                    <th width="10%">操作</th>
                </tr>
            </thead>
            <tbody>
                   <%= GetOpOptions(0) %>
            </tbody>
        </table>
        </div>
    </div>
    <div class="row">
        <div class="col-md-8">
            <div class="page-header">
            <h4>客户通道组配置 <small>如配置了通道,通道组将会被覆盖</small></h4>
            </div>
                <table id="table_weight" class="table table-striped table-hover">
            <thead>
                <tr>
                    <th>通道组</th>
                    <th>协议</th>
                    <th>路由</th>
                </tr>
            </thead>
            <tbody id="">
                <%= GetGroupOptions(0) %>
            </tbody>
        </table>
        </div>
    </div>
    <div class="row">
        <div class="col-md-8">
        <table id="table_group2" class="table table-striped table-hover">
            <thead>
                <tr>
                    <th>通道组</th>
                    <th>协议</th>
                    <th>路由</th>
                </tr>
            </thead>
            <tbody>
                <%= GetGroupOptions(0) %>
            </tbody>
        </table>
        </div>
    </div>
    <div class="row">
        <div class="col-md-8">
        <table id="table_group3" class="table table-striped table-hover">
            <thead>
                <tr>
                    <th>通道组</th>
                    <th>协议</th>
                    <th>路由</th>
                </tr>
            </thead>
            <tbody>
                <%= GetGroupOptions(0) %>
            </tbody>
        </table>
        </div>
    </div>
    </form>
                <div class="row">
        <div class="col-md-8">
            <div class="page-header">
            <h4>客户MO固定回复指令配置</h4>
            </div>
        <table id="table_mo" class="table table-striped table-hover">
            <thead>
                <tr>
                    <th>正则匹配</th>
                    <th>客户回复</th>
                    <th width="10%">操作</th>
                </tr>
            </thead>
            <tbody id="tbody_mo3">
            </tbody>
        </table>

        </div>
    </div>
    </div>
</asp:Content>
